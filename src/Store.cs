/*
 * Runs the bat store screen. Start clones the template tab once per bat in _Bats._BatArray,
 * destroys the template and marks the selected bat. Coins live in PlayerPrefs as the string
 * TotalCoins. Buying subtracts a bat's price, unlocks the bat and selects it, or flashes the
 * not-enough text when coins are short; a rewarded video grants 100 coins. BackClicked destroys
 * the store and reactivates the screen passed to SetPreviousScreen.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour {
	
	public GameObject _BatTab;
	public Bats _Bats;

	GameObject mPrevScreen;
	public GameObject _InAppScreen;
	public Button _watchVideoButton;
	public System.Collections.Generic.List<GameObject> _BatList = new System.Collections.Generic.List<GameObject>();

	public Text _CoinsTxt;
	public Text _notEnoughText;
	// Use this for initialization
	void Start () {
		// The store is created with Instantiate, and a prefab cannot keep a reference to the scene
		// camera, so the camera is assigned here.
		GetComponent<Canvas> ().worldCamera = Camera.main;
		// Hides the not-enough text at once, so it appears only when OnCoinsClicked flashes it.
		_notEnoughText.CrossFadeAlpha (0,0,false);
		InitializeThandas();
	}

	void OnEnable()
	{
		SetCoins ();
	}

	void InitializeThandas()
	{
		for(int i= 0; i < _Bats._BatArray.Length;i++)
		{
			GameObject batTab = Instantiate(_BatTab);
			// Clones share the template's parent, so they join the same layout as the template.
			batTab.transform.SetParent (_BatTab.transform.parent);
			batTab.transform.localScale = Vector3.one;
			batTab.SetActive (true);
			batTab.GetComponent<StoreBatTab>().SetUpdateData(_Bats._BatArray[i]);
			_BatList.Add(batTab);
		}
		// The template goes only after all clones exist. _BatList order matches _BatArray order,
		// because SetSelectedBat and BuyClicked use the same index into both.
		Destroy (_BatTab);
		SetSelectedBat (_Bats.selectedBat);
	}

	public void BackClicked()
	{
		Destroy(this.gameObject);
		if(mPrevScreen != null)
		{
			mPrevScreen.SetActive(true);
		}
		mPrevScreen = null;
	}

	public void OnInAppClicked()
	{
		GameObject inAppObj = Instantiate (_InAppScreen);
		inAppObj.GetComponent<InAppScreen> ()._calledScreen = this.gameObject;
		this.gameObject.SetActive (false);
	}

	public void SetPreviousScreen(GameObject prevScreen)
	{
		mPrevScreen = prevScreen;
	}

	public void OnCoinsClicked()
	{
		_notEnoughText.CrossFadeAlpha (1, 0, false);
		_notEnoughText.CrossFadeAlpha (0, 1.5f, false);
	}

	public void OnWatchVideoClicked()
	{
		// The button stays disabled until the ad callback returns, so ad requests do not stack;
		// any result re-enables it.
		_watchVideoButton.interactable = false;
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Video_Ads, string.Empty, VideoAdsCallBack);
	}

	void VideoAdsCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		_watchVideoButton.interactable = true;
		if(receivedStatus == "true")
		{
			var strCoins = PlayerPrefs.GetString ("TotalCoins");
			strCoins = (long.Parse (strCoins) + 100).ToString();
			PlayerPrefs.SetString ("TotalCoins", strCoins);
			SetCoins ();
		}
	}
	public void SetCoins()
	{
		_CoinsTxt.text = PlayerPrefs.GetString ("TotalCoins");
	}

	public void SetSelectedBat(int selected)
	{
		_Bats.selectedBat = selected;
		// Every tab is refreshed first, which clears the old selection mark, and then only the
		// chosen tab shows Selected.
		for(int i = 0; i < _BatList.Count; i++)
		{
			_BatList [i].GetComponent<StoreBatTab> ().SetUpdateData(_Bats._BatArray[i]);
		}
		_BatList [selected].GetComponent<StoreBatTab> ()._SelectBtn.SetActive (false);
		_BatList [selected].GetComponent<StoreBatTab> ()._Selected.SetActive (true);
	}

	public void BuyClicked(int id)
	{
		string strCoins = PlayerPrefs.GetString ("TotalCoins");
		long TotalCoins = long.Parse (strCoins);

		// A price of 500 against 700 coins leaves 200 saved; a price of 800 only flashes the
		// not-enough text.
		if(_Bats._BatArray[id].coins <= TotalCoins)
		{
			TotalCoins = TotalCoins - _Bats._BatArray[id].coins;
			PlayerPrefs.SetString ("TotalCoins",TotalCoins.ToString ());
			_Bats._BatArray[id].isLocked = false;
			SetSelectedBat(id);
			SetCoins ();
		}
		else
		{
			OnCoinsClicked ();
		}
	}
}
