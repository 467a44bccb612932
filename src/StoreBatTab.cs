/*
 * Extends BatDataUpdate to show one store tab and handle its buttons. SetUpdateData shows one of
 * three things: a level hint, a buy button or a select button. It picks by the bat's lock flag and
 * the saved BestLevel. Bats with id 2, 3 and 4 unlock by video views, counted in PlayerPrefs under
 * "Bat" + id and checked against the bat's coins value. Other ids pay coins through
 * Store.BuyClicked. Unlocking or selecting a bat calls Store.SetSelectedBat, which refreshes every
 * tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreBatTab : BatDataUpdate {

	public GameObject _BuyBtn;
	public GameObject _SelectBtn;
	public GameObject _Selected;

	public Text _Coinstext;
	public GameObject _UnlockLevel;

	public Store _Store;
	BatData mBatData;

	public Sprite watchVideoImage;
	// Use this for initialization
	void Start () {
		
	}

	public override void SetUpdateData(BatData batData)
	{
		mBatData = batData;
		base.SetUpdateData (batData);
		_Coinstext.text = mBatData.coins.ToString ();

		int bestLevel = PlayerPrefs.GetInt ("BestLevel");
		// Hidden first, so only the branch where the bat is locked and its level is not yet
		// reached shows the level hint.
		_UnlockLevel.SetActive (false);

		if (mBatData.isLocked) {
			_SelectBtn.SetActive (false);
			_Selected.SetActive (false);

			// With BestLevel 3 and a bat Level of 5, the tab shows "Reach Level 5" instead of a
			// buy button.
			if(bestLevel >= mBatData.Level)
			{
				_BuyBtn.SetActive (true);
				if(mBatData.id ==2)
				{
					// For video bats, coins is the number of views needed, and the label shows
					// progress such as "2/5"; the button's child 0 must be the Image and child 1
					// the Text.
					_BuyBtn.transform.GetChild (1).GetComponent<Text> ().text = PlayerPrefs.GetInt ("Bat" + mBatData.id).ToString () + "/" + mBatData.coins;
					_BuyBtn.transform.GetChild (0).GetComponent<Image> ().sprite = watchVideoImage;

				}
				if(mBatData.id ==3)
				{
					_BuyBtn.transform.GetChild (1).GetComponent<Text> ().text =  PlayerPrefs.GetInt ("Bat" + mBatData.id).ToString ()+ "/" + mBatData.coins;
					_BuyBtn.transform.GetChild (0).GetComponent<Image> ().sprite = watchVideoImage;
				}
				if(mBatData.id ==4)
				{
					_BuyBtn.transform.GetChild (0).GetComponent<Image> ().sprite = watchVideoImage;
					_BuyBtn.transform.GetChild (1).GetComponent<Text> ().text = PlayerPrefs.GetInt ("Bat" + mBatData.id).ToString ()+ "/" + mBatData.coins;
				}


			}
			else
			{
				_UnlockLevel.SetActive (true);
				_UnlockLevel.transform.GetChild (0).GetComponent<Text> ().text = "Reach Level " + mBatData.Level;
			}

		}
		else
		{
			// Selected stays off here; Store.SetSelectedBat turns it on for the chosen bat only.
			_BuyBtn.SetActive (false);
			_SelectBtn.SetActive (true);
			_Selected.SetActive (false);
		}
	}
	public void OnBuyClicked()
	{
		if (mBatData.id == 2) 
		{
			// Once enough views are already saved, the bat unlocks and is selected without another
			// ad.
			if (PlayerPrefs.GetInt ("Bat" + mBatData.id) >= mBatData.coins) 
			{
				mBatData.isLocked = false;
				_Store.SetSelectedBat (mBatData.id);
			}
			else
			{
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Video_Ads, string.Empty, VideoAdsCallBack);			
			}
		}
		else if(mBatData.id ==3)
		{
			if (PlayerPrefs.GetInt ("Bat" + mBatData.id) >= mBatData.coins) 
			{
				mBatData.isLocked = false;
				_Store.SetSelectedBat (mBatData.id);
			}
			else
			{
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Video_Ads, string.Empty, VideoAdsCallBack);
			}
		}
		else if(mBatData.id ==4)
		{
			if (PlayerPrefs.GetInt ("Bat" + mBatData.id) >= mBatData.coins) 
			{
				mBatData.isLocked = false;
				_Store.SetSelectedBat (mBatData.id);
			}
			else
			{
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Video_Ads, string.Empty, VideoAdsCallBack);
			}
		}
		else
		{
			// BuyClicked uses id as an index into _BatArray, so a bat's id must match its
			// position.
			_Store.BuyClicked (mBatData.id);
		}
	}
	void VideoAdsCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		if(receivedStatus == "true")
		{
			// Each successful ad adds one view; going from 4 of 5 views to 5 unlocks the bat.
			PlayerPrefs.SetInt ("Bat" + mBatData.id,PlayerPrefs.GetInt ("Bat" + mBatData.id)+1);
			if(PlayerPrefs.GetInt ("Bat" + mBatData.id) >= mBatData.coins)
			{
				mBatData.isLocked = false;
			}
			// Only this tab refreshes; a bat unlocked this way is not selected until the player
			// taps select.
			SetUpdateData (mBatData);
		}
	}
	public void OnSelectClicked()
	{
		// Reports the selection as an analytics event before applying it.
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.FirebaseAnalyticsEvent, "ThandaSelection:" + mBatData.id, null);
		_Store.SetSelectedBat (mBatData.id);
	}
}
