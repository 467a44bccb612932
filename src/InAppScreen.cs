/*
 * Coin store screen: a buy adds a fixed amount to the "TotalCoins" string pref and refreshes the
 * label, and closing reactivates the calling screen and destroys this one.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppScreen : MonoBehaviour {

	public Text _CoinsTxt;
	public GameObject _calledScreen;

	/// <summary>
	/// Coin amounts indexed by purchase id 0, 1 or 2.
	/// </summary>
	long[] coinVals = {5000, 10000, 100000};

	// Use this for initialization
	void Start () {
		SetCoins ();
	}

	public void OnBuyClicked(int iPurchaseId) {
		// Buying goes straight to the success handler; this method has no payment step.
		OnPurchaseSuccess (iPurchaseId);
	}

	public void OnPurchaseSuccess(int iPurchaseId) {
		string coins = PlayerPrefs.GetString ("TotalCoins");
		coins = (long.Parse (coins) + coinVals [iPurchaseId]).ToString ();
		PlayerPrefs.SetString ("TotalCoins", coins);
		SetCoins ();
	}

	private void SetCoins() {
		_CoinsTxt.text = PlayerPrefs.GetString ("TotalCoins");
	}

	public void OnClose() {
		_calledScreen.SetActive (true);
		Destroy (this.gameObject);
	}
}
