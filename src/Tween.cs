/*
 * Base class holding the easing, delay, duration and local-space flag shared by every tween
 * component.
 */
using UnityEngine;

public class Tween : MonoBehaviour
{

    public iTween.EaseType easeType;
    public float delay;
    public float time;
    public bool islocal;

    void Start()
    {

    }

    void Update()
    {

    }
}
