/*
 * Each time it is enabled, iTween scales the object to x, y, z using the inherited ease, delay,
 * duration and local flag.
 */
using UnityEngine;

public class ScaleTo : Tween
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
        iTween.ScaleTo(gameObject, iTween.Hash("x",x ,"y", y,"z", z, "easeType", easeType, "delay", delay, "time", time, "islocal", islocal));
    }

}
