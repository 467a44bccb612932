/*
 * Hands the game's requests (ads, leaderboard, analytics, rating, quit) to the platform and passes
 * its answer to the caller's callback on the next frame. It is reached through a static Instance
 * that is set in Awake and kept across scene loads.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public delegate void ExternalRequestCallback(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

public class ExternalInterfaceHandler : MonoBehaviour {

	static ExternalInterfaceHandler mInstance;

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			return mInstance;
		}
	}

	void Awake () {
		mInstance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE reqType, string requestedId, ExternalRequestCallback callback) {
		string receivedStatus = NativePlatform.Send (reqType.ToString (), requestedId);
		if (reqType == eEXTERNAL_REQ_TYPE.ApplicationQuit) {
			ApplicationQuit ();
		}
		if (callback != null) {
			StartCoroutine (Answer (reqType, requestedId, receivedStatus, callback));
		}
	}

	IEnumerator Answer(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus, ExternalRequestCallback callback) {
		yield return null;
		callback (reqType, requestedId, receivedStatus);
	}

	public void ApplicationQuit() {
		Application.Quit ();
	}

	public void CaptureScreenShot() {
		string path = Path.Combine (Application.persistentDataPath, "screenshot.png");
		ScreenCapture.CaptureScreenshot (path);
		NativePlatform.Share (path);
	}
}
