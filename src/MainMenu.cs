/*
 * Main menu controller. Start applies the saved sound setting and locks any theme button whose
 * unlock level in _EnvironmentUnlockLevel is above the saved "BestLevel". Picking a theme stores
 * its number as "Environment" and loads the game scene. Other buttons send requests to
 * ExternalInterfaceHandler or spawn the store and option screens. Two flags record whether the
 * instruction panel or the store is open, so Escape closes that one first and otherwise asks the
 * app to quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

	public GameObject	_SoundOn;
	public GameObject	_SoundOff;
	public GameObject	_StoreScreen;
	private GameObject _cloneStoreScreen;
	public GameObject	_OptionScreen;
	public int[] 		_EnvironmentUnlockLevel;
	public GameObject	_InstructionPanel;
	public GameObject	_pleasewaitText;

	public GameObject	_secondThemeButton;
	public GameObject 	_thirdThemeButton;

	private bool		m_isInstructionPage;
	private bool		m_isStorePage;

	void Start () {
		Application.targetFrameRate = 60;

		// The hidden icon's ScaleFrom and iTween are turned off so only the visible icon plays its
		// intro scale; a missing "Sound" key reads as 0, so the menu starts muted.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			_SoundOff.GetComponent<ScaleFrom> ().enabled = false;
			_SoundOff.GetComponent<iTween> ().enabled = false;
			SoundClicked (true);
		} else {
			_SoundOn.GetComponent<iTween> ().enabled = false;
			_SoundOn.GetComponent<ScaleFrom> ().enabled = false;
			SoundClicked (false);
		}

		int BestLevel = PlayerPrefs.GetInt ("BestLevel");

		// Entries 0 and 1 gate the second and third themes. A locked button becomes
		// non-interactable and its first child shows the unlock level; for example, with entry 0
		// at 8 and BestLevel 5, it reads "Unlock At Level 8".
		if (_EnvironmentUnlockLevel [0] > BestLevel) {
			_secondThemeButton.GetComponent<Button> ().interactable = false;
			_secondThemeButton.transform.GetChild (0).gameObject.SetActive (true);
			_secondThemeButton.transform.GetChild (0).GetComponent<Text> ().text = "Unlock At\nLevel " + _EnvironmentUnlockLevel [0];
		}

		if (_EnvironmentUnlockLevel [1] > BestLevel) {
			_thirdThemeButton.GetComponent<Button> ().interactable = false;
			_thirdThemeButton.transform.GetChild (0).gameObject.SetActive (true);
			_thirdThemeButton.transform.GetChild (0).GetComponent<Text> ().text = "Unlock At\nLevel " + _EnvironmentUnlockLevel [1];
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

		// Two seconds later SetScaleToOne stops both icons' tweens and sets their scale to 1, so a
		// toggle made mid-animation leaves no icon at a partial size.
		Invoke ("SetScaleToOne", 2.0f);
	}

	void SetScaleToOne() {
		_SoundOff.GetComponent<ScaleFrom> ().enabled = false;
		_SoundOff.GetComponent<iTween> ().enabled = false;

		_SoundOn.GetComponent<iTween> ().enabled = false;
		_SoundOn.GetComponent<ScaleFrom> ().enabled = false;

		_SoundOn.transform.localScale = Vector3.one;
		_SoundOff.transform.localScale = Vector3.one;
	}

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (m_isInstructionPage && !m_isStorePage) {
				_InstructionPanel.SetActive (false);
				m_isInstructionPage = false;
			} else if (!m_isInstructionPage && m_isStorePage && _cloneStoreScreen != null) {
				if (_cloneStoreScreen) {
					_cloneStoreScreen.GetComponent<Store> ().BackClicked ();
				}
				m_isStorePage = false;
			} else {
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
			}
		}
	}

	public void OnStoreClicked() {
		m_isStorePage = true;
		m_isInstructionPage = false;
		// The clone is kept so that Escape can call its Back handler.
		_cloneStoreScreen = Instantiate (_StoreScreen);
	}

	public void OnOptionClicked() {
		Instantiate (_OptionScreen);
	}
	
	public void OnBtnClicked(int index) {

		// Index 0 does nothing; a positive index shows the wait text, logs the chosen theme, saves
		// it and loads the game scene.
		if (index > 0) {
			_pleasewaitText.SetActive (true);
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.FirebaseAnalyticsEvent, "ThemeSelection:" + index, null);
			PlayerPrefs.SetInt ("Environment", index);
			SceneManager.LoadScene ("GameScene");
		}
	}

	public void OnLeaderboardClicked () {
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Score, string.Empty, null);
	}

	public void OnRateItClicked() {
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.RateApplication, string.Empty, null);
	}

	public void OnInstructionBtnClicked() {
		m_isStorePage = false;
		m_isInstructionPage = true;
		_InstructionPanel.SetActive (true);
	}

	public void OnInstructionCloseBtnClicked() {
		m_isInstructionPage = false;
		_InstructionPanel.SetActive (false);
	}
}
