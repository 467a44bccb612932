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
		var objPos = cam.position;
		var objx = obj.position.y * multiplierValZ;
		objPos.y = obj.position.y* multiplierValY;
		objPos.x = obj.position.x* multiplierValX;
		objPos.z = -10 - (objx * 1.6f);
		if(objPos.y <0)
		{
		objPos.y = 0;
		}
		if(objPos.x <0)
		{
		objPos.x = 0;
		}
		cam.position = objPos;
		}
	}
}
