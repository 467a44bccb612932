/*
 * Holds rotation settings: a target angle, a turn speed and a public rate in degrees per second.
 */
using UnityEngine;

public class rotate : MonoBehaviour {

	float targetAngle = 90f;
	float turnSpeed = 5f;

	public float degreesPerSec = 60f;
	void Start () {
	}

	void Update () {
	}
}
