/*
 * Stand-in for the camera-fit script on the main camera. The game only switches it on at each
 * reset and off during a flight; with one fixed screen size here there is nothing to fit.
 */
using UnityEngine;

public class ViewportHandler : MonoBehaviour
{
}
