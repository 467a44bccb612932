/*
 * Each time it is enabled, tints the object to color over time.
 */
using UnityEngine;

public class ColorTo : Tween
{
    public Color color;
    void OnEnable()
    {
        Color();
    }

    void Color()
    {
        iTween.ColorTo(gameObject, color, time);
    }
}
