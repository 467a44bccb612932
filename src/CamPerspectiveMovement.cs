/*
 * While isStartCameraMovement is set, places cam each frame at obj's position scaled per axis,
 * with x and y floored at 0.
 */
using UnityEngine;

public class CamPerspectiveMovement : MonoBehaviour {
	
		public Transform obj;
	public Transform cam;
	
	public float multiplierValX  ; 
		public float multiplierValY ; 
		public float multiplierValZ ; 
	
	public bool isStartCameraMovement =true;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isStartCameraMovement)
		{
		var camPos = cam.position;
		var zOffset = obj.position.y * multiplierValZ;
		camPos.y = obj.position.y* multiplierValY;
		camPos.x = obj.position.x* multiplierValX;
		// Pulls the camera back as obj rises: obj y 2 with multiplierValZ 0.5 gives z −11.6.
		camPos.z = -10 - (zOffset * 1.6f);
		if(camPos.y <0)
		{
		camPos.y = 0;
		}
		if(camPos.x <0)
		{
		camPos.x = 0;
		}
		cam.position = camPos;
		}
	}
}
