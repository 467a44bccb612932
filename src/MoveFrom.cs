/*
 * Each time it is enabled, iTween moves the object from x, y, z back to its current position using
 * the Tween settings.
 */
using UnityEngine;

public class MoveFrom : Tween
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
        iTween.MoveFrom(gameObject, iTween.Hash("x", x, "y", y, "z", z, "easeType", easeType, "delay", delay, "time", time, "islocal", islocal));
    }
}
