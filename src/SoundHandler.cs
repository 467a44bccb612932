/*
 * Plays the game's one-shot sound effects and the mute switch through the AudioSource on its own
 * object. It is reached through a static Instance that survives scene loads, and any later copy
 * destroys itself so the first one stays the Instance.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour {

	public AudioClip _BalloonHit, _WoodHit,_MetalHit,_swipeSound,_coinSound,_TapSound;

	static SoundHandler mInstance;
	// Use this for initialization

	void Start()
	{
		// This runs before the duplicate check, so a duplicate is kept across loads only until the
		// Destroy just below removes it.
		DontDestroyOnLoad(gameObject);
		if (Instance != null)  
		{
			Destroy (gameObject);
			return;
		}
		mInstance = this;
	}

	public static SoundHandler Instance
	{
		get
		{
			return mInstance;
		}
	}

	public void PlayBalloonHit()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot (_BalloonHit);
	}

	public void PlaySwipeSound()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot (_swipeSound);
	}

	public void PlayCoinSound()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot (_coinSound);
	}

	public void PlayWoodHit()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot (_WoodHit);
	}

	public void PlayMetalHit()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot (_MetalHit);
	}
		
	public void OnSoundMute(bool status)
	{
		// Mute silences everything this source plays, including clips already playing.
		gameObject.GetComponent<AudioSource>().mute = status;
	}
		
	public void OnTapButtonClicked()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot (_TapSound);
	}
}
