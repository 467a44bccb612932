/*
 * Pause overlay opened by GameplayHUD.OnPauseClicked after time is stopped. The sound toggle saves
 * the pref and mutes or unmutes SoundHandler. Resuming, or declining to quit, hides the overlay,
 * restores timeScale from "TimeScaleValue" and shows the HUD's pause button again. Confirming the
 * quit resets the progress prefs and loads the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScreen : MonoBehaviour {

	public GameObject	_QuitPanel;
	public GameObject	_SoundOn;
	public GameObject	_SoundOff;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Sound") == 1) {
			SoundClicked (true);
		}
		else {
			SoundClicked (false);
		}
	}

	public void SoundClicked(bool isOn) {

		if (isOn) {
			PlayerPrefs.SetInt ("Sound", 1);
			SoundHandler.Instance.OnSoundMute (false);
		} else {
			SoundHandler.Instance.OnSoundMute (true);
			PlayerPrefs.SetInt ("Sound", 0);
		}

		_SoundOn.SetActive (isOn);
		_SoundOff.SetActive (!isOn);
	}

	public void ResumeClicked() {
		
		this.gameObject.SetActive (false);
		// An unset "TimeScaleValue" key reads as 0, which keeps time stopped.
		Time.timeScale = PlayerPrefs.GetFloat ("TimeScaleValue");
		GameplayManager.Instance._GameplayHUD._PauseObj.SetActive (true);
	}

	public void OnHomeClicked() {
		_QuitPanel.SetActive (true);
	}

	public void OnYesButtonClicked() {
		// timeScale is global, so it is set back to 1 before the menu scene loads.
		Time.timeScale = 1f;
		PlayerPrefs.SetInt ("BestDistance", 0);
		PlayerPrefs.SetInt ("LevelProgress", 0);
		PlayerPrefs.SetInt ("Level", 1);
		SceneManager.LoadScene ("MainMenuScene");
	}

	public void OnNoButtonClicked() {
		_QuitPanel.SetActive (false);
		this.gameObject.SetActive (false);
		Time.timeScale = PlayerPrefs.GetFloat ("TimeScaleValue");
		GameplayManager.Instance._GameplayHUD._PauseObj.SetActive (true);
	}
}
