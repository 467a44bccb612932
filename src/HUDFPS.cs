/*
 * Shows frames per second in a text field, measured once every `frequency` seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HUDFPS : MonoBehaviour {

	private float timeA;        
	public int fps;
	public Text fpsText;

	private int FramesPerSec;
	private float frequency = 1.0f;

	void Start() {
		StartCoroutine (FPS ());
	}

	private IEnumerator FPS() {
		for(;;){
			// Capture frame-per-second
			int lastFrameCount = Time.frameCount;
			float lastTime = Time.realtimeSinceStartup;
			yield return new WaitForSeconds(frequency);
			// The frame count is divided by real elapsed time, so the rate is in real frames even
			// though the wait itself runs in scaled time; for example, 58 frames over 0.97 s is
			// 59.79, shown as 59.
			float timeSpan = Time.realtimeSinceStartup - lastTime;
			int frameCount = Time.frameCount - lastFrameCount;

			// Display it
			fpsText.text = string.Format("FPS: {0}",(int)(frameCount/timeSpan));
		}
	}
}
