/*
 * Each time it is enabled, iTween moves the object by the x, y, z offset using the inherited Tween
 * settings.
 */
using UnityEngine;

public class MoveBy : Tween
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
        iTween.MoveBy(gameObject, iTween.Hash("x", x, "y", y, "z", z, "easeType", easeType, "delay", delay, "time", time, "islocal", islocal));
    }
}
