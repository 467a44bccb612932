/*
 * Each time it is enabled, iTween scales the object from x, y, z back to its current scale using
 * the Tween settings.
 */
using UnityEngine;

public class ScaleFrom : Tween
{

    public float x;
    public float y;
    public float z;

    void OnEnable()
    {
        Scale();
    }

    void Scale()
    {
        iTween.ScaleFrom(gameObject, iTween.Hash("x", x, "y", y, "z", z, "easeType", easeType, "delay", delay, "time", time, "islocal", islocal));
    }

}
