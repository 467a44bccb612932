/*
 * At launch, asks the external interface to initialize and writes default PlayerPrefs values only
 * on the first run. On every launch it resets the session level, progress, time scale and
 * distance. It then fills a progress bar and loads the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {

	public Image _Progress; 
	void Start()
	{
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Initialize, string.Empty, null);
		if(PlayerPrefs.GetInt ("FirstTime") != 1)
		{
			PlayerPrefs.SetInt ("FirstTime",1);
			PlayerPrefs.SetInt ("Environment",1);
			// Coins are stored as a string, which the result and store screens parse back into
			// numbers.
			PlayerPrefs.SetString ("TotalCoins","0");
			PlayerPrefs.SetInt ("BestLevel",1);
			PlayerPrefs.SetInt ("Sound",1);
			PlayerPrefs.SetInt ("Theme2",0);
			PlayerPrefs.SetInt ("Theme3",0);
			PlayerPrefs.SetInt ("ShowInstruction",0);
		}
		// These values reset on every launch, unlike the one-time defaults above.
		PlayerPrefs.SetInt ("Level",1);
		PlayerPrefs.SetInt ("LevelProgress",0);
		PlayerPrefs.SetFloat ("TimeScaleValue",0.9f);
		PlayerPrefs.SetInt("BestDistance",0);
	}

	void Update () 
	{

		_Progress.fillAmount += Time.deltaTime;
		// fillAmount is clamped to 1 and grows by deltaTime, so the menu loads about one second
		// after start.
		if(_Progress.fillAmount >= 1)
		{
			SceneManager.LoadScene ("MainMenuScene");
		}
	}
}
