/*
 * Shows the end-of-round results and pays out the round's coins with an animation. OnEnable takes
 * the score from ScoreHandler and works out earned coins as score / 100. It stores any new best
 * score or max distance in PlayerPrefs and fills the labels. Only when the ResultScreenCoinsAdd
 * flag is set does it send the scores and events out and schedule CoinAddingUpdate. That spawns
 * coin images that fly to the coin label. The first coin to arrive adds the coins to TotalCoins,
 * and Update then counts the label up. The navigation buttons wait until that count ends, and a
 * successful rewarded ad replays the whole payout once more.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ResultScreen : MonoBehaviour {

	public GameObject _StoreScreen;

	public Text _ScoreTxt;
	public Text _BestScoreTxt;
	public Text _DistanceTxt;
	public Text _MaxDistTxt;
	public Text _EarnedCoinTxt;
	public Bats _Bats;
	public BatDataUpdate _BatTabUpdate;
	public Text _CoinsTxt;

	public Button _doubleCoinBtn;

	public GameObject _empatyObject;
	public GameObject _coinImage;
	public Text _highScoreObject;
	public Text _maxDistObject;

	int count = 0;
	bool distroyFlag;
	private int iEarnedCoinsCount;

	bool _IsCoinAnimationCompleted = true;

	void Start () {
	}

	void OnEnable()
	{
		// Integer division: a score of 2,350 gives 23 coins, and any score under 100 gives 0.
		iEarnedCoinsCount = ScoreHandler.Instance.Score / 100;
		_ScoreTxt.text = string.Empty + ScoreHandler.Instance.Score;
		// GetInt returns 0 for a key that was never set, so the first positive score becomes the
		// best.
		if(PlayerPrefs.GetInt ("BestScore") < ScoreHandler.Instance.Score)
		{
			PlayerPrefs.SetInt ("BestScore",ScoreHandler.Instance.Score);
			_highScoreObject.gameObject.SetActive (true);
		}
		_BestScoreTxt.text = string.Empty + PlayerPrefs.GetInt ("BestScore");
		_DistanceTxt .text = string.Empty + PlayerPrefs.GetInt ("BestDistance");

		if(PlayerPrefs.GetInt ("MaxDistance") < PlayerPrefs.GetInt ("BestDistance"))
		{
			PlayerPrefs.SetInt ("MaxDistance",PlayerPrefs.GetInt ("BestDistance"));
			_maxDistObject.gameObject.SetActive (true);
		}
		_MaxDistTxt .text = string.Empty + PlayerPrefs.GetInt ("MaxDistance");
		_EarnedCoinTxt.text = string.Empty + iEarnedCoinsCount;
		// The flag is cleared at once, so when this screen is enabled again (for example on return
		// from the store) it neither pays out nor reports a second time.
		if(PlayerPrefs.GetInt ("ResultScreenCoinsAdd") == 1)
		{
			PlayerPrefs.SetInt ("ResultScreenCoinsAdd",0);
			if(iEarnedCoinsCount > 0)
			{
				_doubleCoinBtn.gameObject.SetActive (true);
				distroyFlag = false;
				Invoke ("CoinAddingUpdate",1.5f);
				// Store, home and retry ignore clicks from here until Update finishes counting the
				// coins up.
				_IsCoinAnimationCompleted = false;
			}
			else
			{
				_doubleCoinBtn.gameObject.SetActive (false);
			}
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Score, "1_" + PlayerPrefs.GetInt ("BestScore"), null);
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Score, "2_" + PlayerPrefs.GetInt ("BestDistance"), null);
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Score, "3_" + PlayerPrefs.GetInt ("BestLevel"), null);
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.FirebaseAnalyticsEvent, "GameOver", null);
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.FirebaseAnalyticsEvent, "HighestLevel:" + PlayerPrefs.GetInt ("BestLevel"), null);
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
		}

		_BatTabUpdate.SetUpdateData (_Bats._BatArray [_Bats.selectedBat]);
		SetCoins ();
	}

	#region ButtonClick
	public void OnStoreBtnClicked()
	{
		if (_IsCoinAnimationCompleted)
		{
			GameObject storeObj = Instantiate (_StoreScreen);
			storeObj.GetComponent<Store> ().SetPreviousScreen (this.gameObject);
			// The screen is hidden, not destroyed, so Store.BackClicked can reactivate it, which
			// runs OnEnable again.
			this.gameObject.SetActive (false);
		}
	}

	public void OnHomeBtnClicked()
	{
		if (_IsCoinAnimationCompleted)
		{
			SceneManager.LoadScene ("MainMenuScene");
		}
	}

	public void OnRetryBtnClicked()
	{
		if (_IsCoinAnimationCompleted)
		{
			PlayerPrefs.SetInt ("BestDistance",0);
			SceneManager.LoadScene ("GameScene");
		}
	}

	void SetCoins()
	{
		_CoinsTxt.text = PlayerPrefs.GetString ("TotalCoins");
	}

	public void DoubleCoinsBtnClicked()
	{
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Video_Ads, string.Empty, VideoAdsCallBack);
	}
	#endregion

	void VideoAdsCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		if(receivedStatus == "true")
		{
			_doubleCoinBtn.gameObject.SetActive (false);

			// The ad reward replays the payout; CoinAddingUpdate clears distroyFlag, so
			// destroyCoin adds score / 100 again, doubling the round's coins.
			Invoke ("CoinAddingUpdate",0.5f);

		}
	}

	public void CoinAddingUpdate()
	{
		// Lets the next coin that lands credit the earned coins exactly once.
		distroyFlag = false;
		InvokeRepeating ("CoinsGeneration",0f,0.05f);
	}

	void CoinsGeneration()
	{
		// count runs from 0 up to the limit inclusive, so 21 coins spawn when more than 20 were
		// earned, else 6, one every 0.05 s.
		if (count > (iEarnedCoinsCount > 20 ? 20 : 5)) {
			CancelInvoke ("CoinsGeneration");
			count = 0;
		} else {
			SoundHandler.Instance.PlayCoinSound ();
			var coinTween = Instantiate (_coinImage);
			coinTween.transform.parent = _empatyObject.transform;
			coinTween.transform.position = _empatyObject.transform.position;


			// Each coin takes 0.5 s to reach the coin label, and on arrival iTween calls
			// destroyCoin on this object.
			iTween.MoveTo (coinTween,  iTween.Hash ("x", _CoinsTxt.transform.position.x,
				"y", _CoinsTxt.transform.position.y, "z", _CoinsTxt.transform.position.z, "time", 0.5f, "oncomplete", "destroyCoin", "oncompletetarget", gameObject));

		

			// The 1 s lifetime outlasts the 0.5 s flight, so the coin always lands before it is
			// removed.
			Destroy (coinTween, 1f);
			count = count + 1;
		}

	}
	int tempScore;
	int totalCoins;

	public void destroyCoin()
	{
		// Only the first coin to arrive credits; later ones do nothing until CoinAddingUpdate
		// clears the flag again.
		if (!distroyFlag) {
			mScoreUpdate = true;
			distroyFlag = true;
			var strCoins = PlayerPrefs.GetString ("TotalCoins");
			// tempScore starts at the old total and is the counter's start value; for example, a
			// total of 40 and a score of 650 give totalCoins 46.
			tempScore = int.Parse (strCoins);
			totalCoins = int.Parse (strCoins) + (ScoreHandler.Instance.Score / 100);
			PlayerPrefs.SetString ("TotalCoins", totalCoins.ToString ());
		}
	}

	bool mScoreUpdate;

	void Update () {

		if (mScoreUpdate) {
			// Each frame shows tempScore, capped at totalCoins, and then steps it by 5 if more than
			// 20 coins were earned, else by 1. With 40 to 46, the label shows 40, 41 and so on up to
			// 46; with 345 to 386 it shows 345, 350 and so on up to 385, then 386. Then the count
			// stops and the buttons unlock.
			if (int.Parse(_CoinsTxt.text) < totalCoins) {
				_CoinsTxt.text = (tempScore < totalCoins ? tempScore : totalCoins).ToString ();
				tempScore += (iEarnedCoinsCount > 20 ? 5 : 1);
			} else {
				_IsCoinAnimationCompleted = true;
				mScoreUpdate = false;
			}
		}

	}

	public void OnShareBtnClicked()
	{
		ExternalInterfaceHandler.Instance.CaptureScreenShot ();
	}
}
