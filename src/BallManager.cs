/*
 * Runs one throw-and-hit turn of the ball. ResetGilli puts the ball, cameras, collider and HUD
 * back to their start state and draws a random ball style. Public GilliJump charges the turn cost,
 * and after a random delay CreateBall either launches the ball with one of seven fixed velocities
 * or hands it to MoveOnPathScript. Trigger and collision callbacks move _BallState from eJUMPING
 * to eFLICKABLE and detect where a flying ball stops. OnGilliStopped then scores the distance,
 * settles turn progress and schedules either the next ResetGilli or the game-over screen. Several
 * methods are reached only through Invoke by string name, so renaming them silently breaks those
 * calls.
 */
using UnityEngine;
using System.Collections;

public class BallManager : MonoBehaviour
{
	public BallState _BallState;
	public Rigidbody2D _rigidBody;
	public SwipeGesture _SwipeGesture;
	public Transform _Shadow;

	public Balls _balls;

	/// <summary>
	/// Ball position captured once in Start; every ResetGilli moves the ball back to it.
	/// </summary>
	private Vector3 mInitialPos;
	private Vector3 mShadowPos;
	private BallData mBallData;
	private PathData mPathData;
	private bool mGameOver;
	/// <summary>
	/// Score at the moment of the throw; OnGilliStopped subtracts it from the current score to get
	/// what this turn earned, balloons included.
	/// </summary>
	private int mCurrentScore;


	public GameObject _Flag;

	public GameObject _BalloonBlast;

	public GameObject _ScoreEffect;

	public GameObject _CommentText;

	public GameObject mTrail;


	public GameObject _ShootBG;

	public PhysicsMaterial2D physicsMat;

	/// <summary>
	/// Indexed by environment minus one; only environment 1 reads it, in ResetGilli.
	/// </summary>
	public int[] _EnvMaxDistances;

	public GameObject _MaxDistanceObj;
	private int mCurrentMaxDistance;

	public GameObject _GroundHitParticle;

	/// <summary>
	/// Set once the ball crosses BorderLine or MaxDistance; all three trigger and collision
	/// callbacks return early while it is set, until ResetGilli clears it.
	/// </summary>
	private bool bMaxDistance = false;

	/// <summary>
	/// Integer Random.Range excludes the upper bound, so this runs 0 to 12 and _ballsArray needs at
	/// least 13 entries.
	/// </summary>
	private int _BallsRandomNumber;

	void Start()
	{
		// Both positions must be read before ResetGilli moves the ball to mInitialPos.
		mInitialPos = transform.position;
		mShadowPos = _Shadow.position;
		ResetGilli();
	}

	/// <summary>
	/// Called from Start and, through Invoke("ResetGilli", 2.0f), two seconds after a turn ends
	/// without game over; clears per-turn flags, time scale, cameras and collider setup, then picks
	/// a new ball style.
	/// </summary>
	public void ResetGilli()
	{
		IsFirstGroundOrPropertyTouched = false;
		// Undoes the 0.8 slow-down set on the first ground or property contact.
		Time.timeScale = 1.0f;
		IsPropertyTouched = false;
		IsMaxDistanceReached = false;
		gameOver = false;
		stayCount = 0;
		_ShootBG.GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 3f;
		GameObject.Find("BridgeCam").GetComponent<Camera>().orthographicSize = 3f;
		bMaxDistance = false;
		GameplayManager.Instance._GameplayHUD.EnableTap(true);
		GameplayManager.Instance._GameplayHUD._InscreaseSpeedObj.SetActive(false);
		GameObject.Find("Main Camera").GetComponent<ViewportHandler>().enabled = true;
		// Main camera height follows screen shape: a 4:3 screen (1.33) gets y 1, 16:10 (1.6) gets
		// 0.57 and 16:9 (1.78) gets 0.
		float aspect = (float)Screen.width / Screen.height;
		if (aspect < 1.5f)
		{
			GameObject.Find("Main Camera").transform.position = new Vector3(0, 1, -10);
		}
		else if (aspect >= 1.5f && aspect < 1.7f)
		{
			GameObject.Find("Main Camera").transform.position = new Vector3(0, 0.57f, -10);
		}
		else if (aspect > 1.7f)
		{
			GameObject.Find("Main Camera").transform.position = new Vector3(0, 0.0f, -10);
		}

		// Only environment 1 shows the MaxDistance marker, at x equal to the first
		// _EnvMaxDistances entry; elsewhere it is deactivated, so its trigger cannot fire.
		int env = PlayerPrefs.GetInt("Environment");
		if (env == 1)
		{
			mCurrentMaxDistance = _EnvMaxDistances[env - 1];
			_MaxDistanceObj.transform.position = new Vector3(mCurrentMaxDistance, 0, 0);
		}
		else
		{
			_MaxDistanceObj.SetActive(false);
		}
		GameObject.Find("Main Camera").GetComponent<CameraHandler>().isStartCameraMovement = false;
		GameObject.Find("BgCam").transform.position = new Vector3(0, 0, -10);
		GameObject.Find("BuildingCam").transform.position = new Vector3(0, 0, -10);
		GameObject.Find("BridgeCam").transform.position = new Vector3(0, 0, -10);
		mGameOver = false;
		_BallState = BallState.eNONE;

		_BallsRandomNumber = Random.Range(0, 13);


		mBallData = _balls._ballsArray[_BallsRandomNumber];
		// The previous trail is destroyed before a new one is made from the chosen ball's prefab,
		// so trails do not pile up across turns; the new one starts inactive.
		if (mTrail != null)
		{
			Destroy(mTrail);
		}
		mTrail = Instantiate(mBallData._Trail);
		mTrail.transform.SetParent(transform);
		mTrail.transform.localPosition = Vector3.zero;
		mTrail.SetActive(false);

		SpriteRenderer img = GetComponent<SpriteRenderer>();
		img.sprite = mBallData._Ball;
		// Resetting rotation and velocities along with position brings a ball that ended moving or
		// spinning back to rest.
		transform.position = mInitialPos;
		transform.eulerAngles = Vector3.zero;
		_rigidBody.velocity = Vector3.zero;
		_rigidBody.angularVelocity = 0;
		_Flag.SetActive(false);
		GameplayManager.Instance._GameplayHUD.OnCheckNewThemeUnlocked();
		// Environment 3 keeps the collider enabled and hides the first two children until
		// CreateBall shows them; other environments use radius 0.5 while waiting and 1.25 in
		// flight.
		if (PlayerPrefs.GetInt("Environment") == 3)
		{
			GetComponent<CircleCollider2D>().enabled = true;
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(false);
		}
		else
		{
			GetComponent<CircleCollider2D>().radius = 0.5f;
		}
	}

	void EnableTapButton()
	{
		GameplayManager.Instance._GameplayHUD.EnableTap(true);
	}

	/// <summary>
	/// Freezes all camera follow and tapping, records the score, deducts this ball's _progressValue
	/// from TurnProgress up front, then starts CreateBall after a 0.5–0.9 s delay; OnGilliStopped
	/// refunds the cost only for shots over 300.
	/// </summary>
	public void GilliJump()
	{

		GameObject.Find("Main Camera").GetComponent<CameraHandler>().isStartCameraMovement = false;
		GameObject.Find("BridgeCam").GetComponent<CameraHandler>().isStartCameraMovement = false;
		GameObject.Find("BgCam").GetComponent<CamPerspectiveMovement>().isStartCameraMovement = false;
		GameObject.Find("BuildingCam").GetComponent<CamPerspectiveMovement>().isStartCameraMovement = false;
		GameObject.Find("Main Camera").GetComponent<ViewportHandler>().enabled = false;
		mCurrentScore = ScoreHandler.Instance.Score;
		GameplayManager.Instance._GameplayHUD.EnableTap(false);
		StartCoroutine(CreateBall(Random.Range(0.5f, 0.9f)));
		ScoreHandler.Instance.TurnProgress -= mBallData._progressValue;
		// Edits the collider's shared material, which is physicsMat once that has been assigned,
		// so each throw restarts the halving in OnCollisionEnter2D from 0.5.
		GetComponent<CircleCollider2D>().sharedMaterial.bounciness = 0.5f;
	}

	/// <summary>
	/// Sets eJUMPING so the BallTrigger trigger can later make the ball eFLICKABLE.
	/// </summary>
	IEnumerator CreateBall(float delay)
	{

		yield return new WaitForSeconds(delay);

		if (PlayerPrefs.GetInt("Environment") == 3)
		{
			transform.GetChild(0).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(true);
		}
		else
		{
			this.gameObject.GetComponent<CircleCollider2D>().radius = 1.25f;
		}
		_BallState = BallState.eJUMPING;
		_SwipeGesture.IsClicked = false;
		_rigidBody.mass = mBallData._massValue;
		// Random.Range(0, 14) gives 0 to 13: values 7–13 pick _pathsArray[rand - 7], which needs
		// at least 7 paths, and 0–6 pick a fixed launch velocity.
		int rand = Random.Range(0, 14);

		if (rand >= 7)
		{
			// Kinematic so gravity and forces do not move the ball while MoveOnPathScript drives
			// it.
			_rigidBody.isKinematic = true;
			GetComponent<MoveOnPathScript>().enabled = true;
			mPathData = _balls._pathsArray[rand - 7];
			GetComponent<MoveOnPathScript>().OnCreatePathHandler(mPathData._path, mPathData._Speed);
		}
		else
		{
			// The transform is unrotated after ResetGilli, so up is (0,1) and right is (1,0); case
			// 3 gives (0.25·up − 0.5·right)·20 = velocity (−10, 5), moving left and up.
			switch (rand)
			{
				case 0:
					_rigidBody.velocity = ((transform.up * 0.75f) - (transform.right * 0.75f)) * 9.0f;
					break;
				case 1:
					_rigidBody.velocity = ((transform.up * 0.5f) - (transform.right * 0.75f)) * 10.0f;
					break;
				case 2:
					_rigidBody.velocity = ((transform.up * 0.5f) - (transform.right * 1)) * 10.0f;
					break;
				case 3:
					_rigidBody.velocity = ((transform.up * 0.25f) - (transform.right * 0.5f)) * 20.0f;
					break;
				case 4:
					_rigidBody.velocity = ((transform.up * 0.25f) - (transform.right * 1)) * 15.0f;
					break;
				case 5:
					_rigidBody.velocity = ((transform.up * 0.5f) - (transform.right * 2)) * 6.0f;
					break;
				case 6:
					_rigidBody.velocity = ((transform.up * 0.9f) - (transform.right * 2)) * 5.0f;
					break;


				default:

					break;
			}
		}



	}


	/// <summary>
	/// Triggers are matched by GameObject name, so the scene names "BorderLine", "MaxDistance",
	/// "BallTrigger" and "Balloon" must match exactly.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision)
	{

		if (bMaxDistance)
		{
			return;
		}
		if (collision.transform.name == "BorderLine" && _BallState == BallState.eFLYING)
		{
			// Crossing BorderLine while flying removes bounce, drops BridgeCam to y 0 and ends the
			// shot as a normal stop.
			bMaxDistance = true;
			physicsMat.bounciness = 0;
			GetComponent<CircleCollider2D>().sharedMaterial = null;
			GetComponent<CircleCollider2D>().sharedMaterial = physicsMat;

			Vector3 camPos = GameObject.Find("BridgeCam").transform.position;
			camPos.y = 0;
			GameObject.Find("BridgeCam").transform.position = camPos;
			Invoke("cameraMovementStop", 0.09f);
			_BallState = BallState.eNONE;
			OnGilliStopped();
		}
		if (collision.transform.name == "MaxDistance")
		{

			// Reaching MaxDistance ends the shot in any state; IsMaxDistanceReached makes
			// OnGilliStopped score a flat 2000 and double the refund.
			bMaxDistance = true;
			IsMaxDistanceReached = true;
			Invoke("cameraMovementStop", 0.09f);
			OnGilliStopped();
			_CommentText.GetComponent<CommentText>().SetComment("2000 ft \nMax Distance \nReached in this Mode!");
		}
		if (collision.transform.name == "BallTrigger" && _BallState == BallState.eJUMPING)
		{

			// Enables the swipe; a ground or property hit while still in this state ends the turn
			// without a distance score.
			_BallState = BallState.eFLICKABLE;

			_SwipeGesture.mIsFlickable = true;
		}

		if (collision.transform.name == "Balloon")
		{

			// Each balloon counts once because it is deactivated on hit; its 50 points go straight
			// into Score.
			collision.transform.gameObject.SetActive(false);
			GameObject balloonBlast = Instantiate(_BalloonBlast);
			balloonBlast.transform.position = transform.position;

			GameObject scoreEffect = Instantiate(_ScoreEffect);
			scoreEffect.GetComponent<ScoreEffect>().SetScore(50, gameObject.transform.position, 30);
			ScoreHandler.Instance.Score += 50;
			SoundHandler.Instance.PlayBalloonHit();
		}
	}
	/// <summary>
	/// Separate from mGameOver: this only stops OnCollisionStay2D from ending the same shot twice.
	/// </summary>
	private bool gameOver = false;
	/// <summary>
	/// Counts OnCollisionStay2D calls spent touching ground or property while flying, summed over
	/// all contacts of the shot; only ResetGilli resets it.
	/// </summary>
	private float stayCount;
	void OnCollisionStay2D(Collision2D collision)
	{
		if (gameOver || bMaxDistance)
			return;
		if (_BallState == BallState.eFLYING)
		{
			// && binds tighter than ||, so Ground always counts and a Property tag counts only
			// outside environment 3.
			if (collision.transform.name == "Ground" || collision.transform.tag == "Property" && PlayerPrefs.GetInt("Environment") != 3)
			{
				stayCount += 1;
				// The 21st such call ends the shot where the ball lies.
				if (stayCount > 20)
				{
					gameOver = true;
					GameObject GroundParticle = Instantiate(_GroundHitParticle);
					GroundParticle.transform.position = transform.position;
					Destroy(GroundParticle, 1.0f);
					Vector3 camPos = GameObject.Find("BridgeCam").transform.position;
					camPos.y = 0;
					GameObject.Find("BridgeCam").transform.position = camPos;

					Invoke("cameraMovementStop", 0.09f);
					_BallState = BallState.eNONE;
					OnGilliStopped();
				}
			}
		}

	}
	/// <summary>
	/// Per-throw flags cleared in ResetGilli: the property-hit particle plays once per throw, and
	/// the first ground or property contact slows time to 0.8.
	/// </summary>
	private bool IsPropertyTouched = false;

	private bool IsMaxDistanceReached = false;

	private bool IsFirstGroundOrPropertyTouched = false;
	void OnCollisionEnter2D(Collision2D collision)
	{
		if (bMaxDistance)
		{
			return;
		}
		if (collision.transform.tag == "Property" && !IsPropertyTouched)
		{
			GameObject GroundParticle = Instantiate(_GroundHitParticle);
			GroundParticle.transform.position = transform.position;
			IsPropertyTouched = true;
			Destroy(GroundParticle, 1.0f);
		}

		if (collision.transform.name == "Ground" || collision.transform.tag == "Property")
		{
			if (!IsFirstGroundOrPropertyTouched)
			{
				IsFirstGroundOrPropertyTouched = true;
				Time.timeScale = 0.8f;
			}
			// A ground or property hit while still eFLICKABLE ends the turn with no distance
			// score: game over if TurnProgress is used up, otherwise a reset after 2 s.
			if (_BallState == BallState.eFLICKABLE)
			{

				if (ScoreHandler.Instance.TurnProgress <= 0)
				{
					_BallState = BallState.eNONE;
					OnGameOver();
				}
				else
				{
					GameplayManager.Instance._GameplayHUD.SetTurnProgrssBar();
					_BallState = BallState.eNONE;
					GetComponent<MoveOnPathScript>().enabled = false;
					Invoke("ResetGilli", 2.0f);
				}

			}
			if (_BallState == BallState.eFLYING)
			{
				// Each hit while flying halves physicsMat bounciness, e.g. 0.5 → 0.25 → 0.125; the
				// material is cleared and reassigned so the collider takes the new value.
				float bounceCount = physicsMat.bounciness;
				bounceCount /= 2;
				if (bounceCount <= 0)
				{
					bounceCount = 0;
				}
				physicsMat.bounciness = bounceCount;
				GetComponent<CircleCollider2D>().sharedMaterial = null;
				GetComponent<CircleCollider2D>().sharedMaterial = physicsMat;
			}
		}

	}

	/// <summary>
	/// Reached only through Invoke by name, 0.09 s after a stop.
	/// </summary>
	void cameraMovementStop()
	{
		GameObject.Find("Main Camera").GetComponent<CameraHandler>().isStartCameraMovement = false;
		GameObject.Find("BridgeCam").GetComponent<CameraHandler>().isStartCameraMovement = false;
		GameObject.Find("BgCam").GetComponent<CamPerspectiveMovement>().isStartCameraMovement = false;
		GameObject.Find("BuildingCam").GetComponent<CamPerspectiveMovement>().isStartCameraMovement = false;

	}
	/// <summary>
	/// Keeps the shadow under the ball on x only, at a fixed height and depth.
	/// </summary>
	void Update()
	{
		mShadowPos.x = transform.position.x;
		mShadowPos.y = -2.73f;
		mShadowPos.z = 1;
		_Shadow.position = mShadowPos;
	}

	/// <summary>
	/// Comments appear only when the ball stopped on the ground, since both trigger paths set
	/// bMaxDistance before calling here.
	/// </summary>
	void OnGilliStopped()
	{
		int totalScore = 0;
		int turnScore = ScoreHandler.Instance.Score - mCurrentScore;
		totalScore += turnScore;

		// Distance score is x × 5, truncated: x 150 gives 750 and "Good Shot", x 60.9 gives 304.
		int shotScore = (int)(transform.position.x * 5);
		if (IsMaxDistanceReached == true)
			shotScore = 2000;
		// Anything below x 0.2 scores 0 or less, which skips comments, records and the flag and is
		// forced to 0.
		if (shotScore > 0)
		{
			if (!bMaxDistance)
			{
				if (shotScore > 900)
				{
					_CommentText.GetComponent<CommentText>().SetComment("Awesome Shot!");
				}
				else if (shotScore > 600 && shotScore <= 900)
				{
					_CommentText.GetComponent<CommentText>().SetComment("Good Shot");
				}
				else if (shotScore >= 400 && shotScore <= 600)
				{
					_CommentText.GetComponent<CommentText>().SetComment("Great Shot");
				}

			}

			// MaxDistance already showed its own comment, so no floating score.
			if (!IsMaxDistanceReached)
			{
				GameObject scoreEffect = Instantiate(_ScoreEffect);
				scoreEffect.GetComponent<ScoreEffect>().SetScore(shotScore, gameObject.transform.position, 150);
			}

			totalScore += shotScore;
			// Both keys keep the largest shot; only a new HighestsDistance refreshes the HUD text.
			if (PlayerPrefs.GetInt("BestDistance") < shotScore)
			{
				PlayerPrefs.SetInt("BestDistance", shotScore);
			}

			if (PlayerPrefs.GetInt("HighestsDistance") < shotScore)
			{
				PlayerPrefs.SetInt("HighestsDistance", shotScore);
				GameplayManager.Instance._GameplayHUD.SetBestDistanceText();
			}
			_Flag.SetActive(true);
			_Flag.transform.position = new Vector3(transform.position.x + 0.45f, _Flag.transform.position.y, _Flag.transform.position.z);
		}
		else shotScore = 0;

		// With cost 0.2 and progress 0.6, the throw leaves 0.4; a 400 shot returns it to 0.6, a
		// MaxDistance shot adds 0.4, and a 250 shot shows "OUT" and leaves 0.4.
		float turnProgressValue = IsMaxDistanceReached ? mBallData._progressValue * 2 : mBallData._progressValue;
		IsMaxDistanceReached = false;
		if (turnProgressValue > 0)
		{
			if (shotScore > 300)
			{
				ScoreHandler.Instance.TurnProgress += turnProgressValue;
			}
			else
			{
				_CommentText.GetComponent<CommentText>().SetComment("OUT");
			}
		}
		if (ScoreHandler.Instance.TurnProgress > 1)
		{
			ScoreHandler.Instance.TurnProgress = 1;
		}
		GameplayManager.Instance._GameplayHUD.SetTurnProgrssBar();

		// Only the distance score is added here; balloon points were added on hit.
		ScoreHandler.Instance.Score += shotScore;
		GameplayManager.Instance._GameplayHUD.SetScore();
		if (ScoreHandler.Instance.TurnProgress <= 0)
		{

			OnGameOver();
		}
		else
		{
			Invoke("ResetGilli", 2.0f);

		}
	}

	/// <summary>
	/// Marks the game over and shows the result screen 2 s later.
	/// </summary>
	void OnGameOver()
	{
		mGameOver = true;
		Invoke("ShowGameOver", 2.0f);
	}

	/// <summary>
	/// Writes the result and level keys to PlayerPrefs, then swaps the HUD for the result screen.
	/// </summary>
	void ShowGameOver()
	{
		PlayerPrefs.SetInt("ResultScreenCoinsAdd", 1);
		PlayerPrefs.SetInt("LevelProgress", 0);
		PlayerPrefs.SetInt("Level", 1);

		GameplayManager.Instance._GameplayHUD._ResultScreen.SetActive(true);
		GameplayManager.Instance._GameplayHUD.gameObject.SetActive(false);
	}
}
