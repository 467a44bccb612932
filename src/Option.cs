/*
 * Options screen that stores sound and vibration flags in PlayerPrefs and swaps their on/off
 * icons; Start runs the saved values through the same handlers so the icons match.
 */
using UnityEngine;

public class Option : MonoBehaviour {

	public GameObject	_SoundOn;
	public GameObject	_SoundOff;
	public GameObject 	_VibrationOn;
	public GameObject	_VibrationOff;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Sound") == 1) {
			SoundClicked (true);
		}
		else {
			SoundClicked (false);
		}

		if (PlayerPrefs.GetInt ("Vibration") == 1) {
			VibrationClicked (true);
		} else {
			VibrationClicked (false);
		}
	}

	/// <summary>
	/// Only the "Sound" pref and the icons change here; SoundHandler is not called.
	/// </summary>
	public void SoundClicked(bool isOn) {

		if (isOn)
			PlayerPrefs.SetInt ("Sound", 1);
		else
			PlayerPrefs.SetInt ("Sound", 0);

		_SoundOn.SetActive (isOn);
		_SoundOff.SetActive (!isOn);
	}

	public void VibrationClicked(bool isOn) {

		if (isOn) 
			PlayerPrefs.SetInt ("Vibration", 1);
		else
			PlayerPrefs.SetInt ("Vibration", 0);
		
		_VibrationOn.SetActive (isOn);
		_VibrationOff.SetActive (!isOn);
	}

	/// <summary>
	/// Destroys the whole screen object, which MainMenu creates with Instantiate.
	/// </summary>
	public void BackClicked() {
		Destroy (this.gameObject);
	}
}
