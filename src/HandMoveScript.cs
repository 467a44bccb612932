/*
 * While enabled, moves the object from pointA to pointB over `speed` seconds, then jumps back to
 * pointA and repeats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandMoveScript : MonoBehaviour {

	public float speed;
	public GameObject pointA;
	public GameObject pointB;

	void OnEnable() {
		StartCoroutine (MoveToPosition ());
	}

	IEnumerator MoveToPosition() {
		float elapsedTime = 0.0f;

		while (elapsedTime < speed) {
			this.transform.position = Vector3.Lerp (pointA.transform.position, pointB.transform.position, (elapsedTime / speed));
			elapsedTime += Time.deltaTime;
			yield return null;
		}

		// Snapping back to pointA before restarting makes every pass begin at the start point.
		this.transform.position = pointA.transform.position;
		StartCoroutine (MoveToPosition ());
	}
}
