/*
 * While isStartCameraMovement is set, follows the ball each frame: it sets the orthographic size
 * directly and eases the position toward the target at Time.deltaTime × _Speed.
 */
using UnityEngine;

public class CameraHandler : MonoBehaviour
{

    public float _Speed;
    public Transform _BallManagerTransform;
	public bool isStartCameraMovement =true;
    private float orthoGraphicSize;
    private float posY;
    Vector3 camPos;
    void Start()
    {
        camPos = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
		if(isStartCameraMovement)
		{
        camPos.x = _BallManagerTransform.position.x;
    
      
         // A ball at y 3.6 gives size 5 and target y 2; below y 0 the size floors at 3 and the
         // target y at 0.
         orthoGraphicSize = 3f + _BallManagerTransform.position.y/1.8f;
          posY = _BallManagerTransform.position.y/1.8f;
        camPos.y = (_BallManagerTransform.position.y >0)? posY : 0;
        if(camPos.y <0){
            camPos.y = 0;
        }
        if (camPos.x < 0)
            {
            camPos.x = 0;
            }
        if (orthoGraphicSize <3f)
        {
            orthoGraphicSize = 3f;
        }
		camPos.z = -10;
		 this.GetComponent<Camera>().orthographicSize = orthoGraphicSize;
        this.transform.position = Vector3.Lerp(this.transform.position, camPos, Time.deltaTime * _Speed);
	
		}
    }
}
