/*
 * Each time it is enabled, iTween moves the object to x, y, z using the inherited ease, delay,
 * duration and local flag.
 */
using UnityEngine;

public class MoveTo : Tween
{

    public float x;
    public float y;
    public float z;

    void OnEnable()
    {
        Move();
    }

    void Move()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", x, "y", y, "z", z, "easeType", easeType, "delay", delay, "time", time, "islocal",islocal));
    }

}
