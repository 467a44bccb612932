/*
 * Moves the object along a cloned copy of a waypoint path and then hands it to physics. Update
 * reads pointsArray, so OnCreatePathHandler has to run first to clone the path and collect its
 * points.
 */
using UnityEngine;

public class MoveOnPathScript : MonoBehaviour {

	private int currentWayPointID = 0;
	private float speed;
	private float middleSpeed;
	private EditorPathScript pathClone;
	private Transform[] pointsArray;
	private float reachDistance = 1.0f;

	// Use this for initialization
	void Start () {
		
	}

	public void OnCreatePathHandler(EditorPathScript pathHandlerObject, float tspeed) {
		if (pathClone) {
			Destroy (pathClone.gameObject);
		}
		speed = tspeed;
		currentWayPointID = 0;
		pathClone = Instantiate (pathHandlerObject, this.transform.position, Quaternion.identity);
		// GetComponentsInChildren also returns the clone's own root transform, so the first
		// waypoint is the root, placed at this object's position.
		pointsArray = pathClone.GetComponentsInChildren<Transform> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		float distance = Vector3.Distance (pointsArray [currentWayPointID].position, transform.position);
		transform.position = Vector3.MoveTowards(transform.position, pointsArray[currentWayPointID].position, Time.deltaTime * speed);
		// A waypoint counts as reached within 1 unit, measured before this frame's move. After the
		// last one, the Rigidbody2D becomes dynamic, this script disables itself and the path
		// clone is destroyed.
		if (distance <= reachDistance) {
			if(currentWayPointID < pointsArray.Length - 1)
				currentWayPointID++;
			else {
				GetComponent<Rigidbody2D> ().isKinematic = false;
				enabled = false;
				if(pathClone != null)
					Destroy (pathClone.gameObject);
			}
		}
	}
}
