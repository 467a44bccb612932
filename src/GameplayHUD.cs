/*
 * In-game HUD that shows or hides the tap, pause and instruction elements, animates a fill-image
 * progress bar toward ScoreHandler.Instance.TurnProgress, and counts hits per level in
 * PlayerPrefs. OnTapClicked is the main path: it makes the ball jump, disables the tap button,
 * clamps and redraws the progress, adds one to "LevelProgress", and calls SetLevel. SetLevel
 * raises "Level" and "BestLevel" when the hit target from _LevelHitCount is reached. Start
 * staggers the first tap enable, the instruction check and the bar update with short Invoke
 * delays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameplayHUD : MonoBehaviour {

	public Image			_ProgressBar;
	public GameObject		_TapObj;
	public GameObject		_PauseObj;
	public GameObject		_InscreaseSpeedObj;
	public GameObject		_PauseScreen;
	public Text				_ScoreText;
	public Text				_LevelText;
	public GameObject		_ResultScreen;

	/// <summary>
	/// Per-frame change in fill amount, +0.01 or -0.01; SetTurnProgrssBar sets it and each
	/// ChangeProgress step reads it.
	/// </summary>
	private float			mChangeInProgress;

	private float			mCurrentProgress;
	private float			mTargetProgress;

	public int[]			_LevelHitCount;
	/// <summary>
	/// Index into _LevelHitCount for the current level's hit target; it wraps to 0 after the last
	/// entry, so the targets repeat in a cycle.
	/// </summary>
	private int				totalHitCount;

	public GameObject		_InstructionPanel;
	public GameObject		themeUnlockedPanel;
	public Sprite			_theme3Sprite;

	public Text				_bestDistText;
	
	// Use this for initialization
	void Start () {
		_TapObj.SetActive (false);
		_InscreaseSpeedObj.SetActive (false);

		Invoke ("SetTurnProgrssBar", 0.2f);
		Invoke ("EnableTapButton", 0.1f);
		Invoke ("OnshowInstructionPage", 0.1f);

		SetBestDistanceText ();

		// Environment 3 shows no level label.
		if (PlayerPrefs.GetInt ("Environment") == 3) {
			_LevelText.gameObject.SetActive (false);
		}
	}

	public void OnshowInstructionPage() {
		// The flag is set to 1 and saved before the panel opens, so the panel appears only while
		// the key still reads 0.
		if (PlayerPrefs.GetInt ("ShowInstruction") == 0) {
			PlayerPrefs.SetInt ("ShowInstruction", 1);
			PlayerPrefs.Save ();
			_InstructionPanel.SetActive (true);
		}
	}

	public void CloseInstructionPage() {
		_InstructionPanel.SetActive (false);
	}
	
	void EnableTapButton() {
		_TapObj.SetActive (true);
	}

	public void OnPauseClicked () {
		// Time stops while paused; PauseScreen restores the speed from the saved "TimeScaleValue"
		// pref.
		Time.timeScale = 0f;
		_PauseObj.SetActive (false);
		_PauseScreen.SetActive (true);
	}

	public void EnableTap(bool value) {
		_TapObj.SetActive (value);
	}
	
	public void OnTapClicked () {
		SoundHandler.Instance.OnTapButtonClicked ();

		GameplayManager.Instance._ballManager.GilliJump ();
		// After a jump the tap button stays off until EnableTap(true) is called again.
		EnableTap (false);

		if(ScoreHandler.Instance.TurnProgress < 0.0f)
			ScoreHandler.Instance.TurnProgress = 0.0f;

		SetTurnProgrssBar ();
		int levelProgress = PlayerPrefs.GetInt ("LevelProgress");
		PlayerPrefs.SetInt ("LevelProgress", (levelProgress + 1));

		SetLevel ();
	}

	public void SetLevel() {
		if (totalHitCount <= _LevelHitCount.Length) {
			int levelProgess = PlayerPrefs.GetInt ("LevelProgress");

			// For example, with _LevelHitCount {3, 5}, the third hit on the first target resets
			// LevelProgress to 0, raises Level and moves the index to 1, so the label then reads
			// "Hit: 0/5".
			if (levelProgess == _LevelHitCount [totalHitCount]) {
				PlayerPrefs.SetInt ("LevelProgress", 0);
				PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);

				totalHitCount++;

				if (PlayerPrefs.GetInt ("BestLevel") < PlayerPrefs.GetInt ("Level")) {
					PlayerPrefs.SetInt ("BestLevel", PlayerPrefs.GetInt ("Level"));
				}

			}

			// Wrapping here keeps the index inside the array before the label below reads from it.
			if (totalHitCount == _LevelHitCount.Length)
				totalHitCount = 0;

			_LevelText.GetComponent<LevelText> ().SetLevel ("Level: " + PlayerPrefs.GetInt ("Level") + "  Hit: " + PlayerPrefs.GetInt ("LevelProgress") + "/" + _LevelHitCount [totalHitCount]);
		}
	}

	public void SetBestDistanceText() {
		if (PlayerPrefs.GetInt ("HighestsDistance") > 0) {
			_bestDistText.text = "Best Dist : " + PlayerPrefs.GetInt ("HighestsDistance") + " ft";
		}
	}

	public void OnCheckNewThemeUnlocked() {
		// Unlocks are BestLevel thresholds of 8 and 12; each flag is set once, so the panel opens
		// only on the first crossing, and for theme 3 the image on its first child is swapped.
		if (PlayerPrefs.GetInt ("BestLevel") >= 8 && PlayerPrefs.GetInt ("Theme2") == 0) {
			PlayerPrefs.SetInt ("Theme2", 1);
			themeUnlockedPanel.SetActive(true);
		}

		if (PlayerPrefs.GetInt ("BestLevel") >= 12 && PlayerPrefs.GetInt ("Theme3") == 0) {
			PlayerPrefs.SetInt ("Theme3", 1);
			themeUnlockedPanel.SetActive(true);
			themeUnlockedPanel.transform.GetChild (0).GetComponent<Image> ().sprite = _theme3Sprite;
		}
	}


	public void SetScore() {
		_ScoreText.text = ScoreHandler.Instance.Score.ToString ();
	}

	public void SetTurnProgrssBar() {
		mChangeInProgress = 0.01f;
		// The direction comes from comparing the target with the bar's current fill; equal values
		// count as increasing.
		if(ScoreHandler.Instance.TurnProgress < _ProgressBar.fillAmount)
			mChangeInProgress = -0.01f;

		// Unity does not start coroutines on an inactive object, so the animation is only started
		// while the HUD is active.
		if ( this.gameObject.activeSelf ) {
			StartCoroutine (ChangeProgress (ScoreHandler.Instance.TurnProgress));
		}
	}
	
	/// <summary>
	/// Each call waits for the end of the frame, moves the bar one step, and starts a new coroutine
	/// for the next step. It stops once the bar reaches or passes the target, then snaps to it, so
	/// going from 0.50 toward 0.53 ends at exactly 0.53.
	/// </summary>
	IEnumerator ChangeProgress(float targetProgress) {

		yield return new WaitForEndOfFrame();
		_ProgressBar.fillAmount += mChangeInProgress;

		if( (mChangeInProgress > 0.0f && _ProgressBar.fillAmount < targetProgress) || (mChangeInProgress < 0.0f && _ProgressBar.fillAmount > targetProgress) ) {
			StartCoroutine (ChangeProgress (targetProgress));
		} else {
			_ProgressBar.fillAmount = targetProgress;
		}

	}

	public void OnInscreaseSpeed () {
		_InscreaseSpeedObj.SetActive (false);
		Time.timeScale = 1;
	}
}
