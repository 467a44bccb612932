/*
 * Scene-wide access point for the ball manager, swipe gesture and HUD: Awake stores the instance
 * behind Instance, and Start resets ScoreHandler to full turn progress and a zero score.
 */
using UnityEngine;

public class GameplayManager : MonoBehaviour {

	public BallManager 		_ballManager;
	public SwipeGesture		_SwipeGesture;
	public GameplayHUD 		_GameplayHUD;

	private static GameplayManager mInstance;

	void Awake() {
		mInstance = this;
	}

	void Start () {
		ResetGame ();
	}

	public static GameplayManager Instance {
		get { return mInstance; }
	}

	public void ResetGame() {
		ScoreHandler.Instance.TurnProgress = 1.0f;
		ScoreHandler.Instance.Score = 0;
	}
}
