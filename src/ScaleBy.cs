/*
 * Each time it is enabled, iTween multiplies the object's scale by x, y, z using the inherited
 * Tween settings.
 */
using UnityEngine;

public class ScaleBy : Tween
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
        iTween.ScaleBy(gameObject, iTween.Hash("x", x, "y", y, "z", z, "easeType", easeType, "delay", delay, "time", time, "islocal", islocal));
    }

}
