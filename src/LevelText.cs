/*
 * Sets a level label's text and plays two iTween scale tweens: an elastic grow to 0.8 after 0.1 s,
 * then, starting at 1 s, an elastic shrink to 0.6 over half a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelText : MonoBehaviour {

	public Text _LevelText;

	// Use this for initialization
	void Start () {
		
	}
	
	public void SetLevel(string levelString) {

		_LevelText.text = levelString;

		iTween.ScaleTo (_LevelText.gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "easeType", iTween.EaseType.easeOutElastic, "delay", 0.1f, "time", 1, "islocal", true));		
		iTween.ScaleTo (_LevelText.gameObject, iTween.Hash ("x", 0.6f, "y", 0.6f, "easeType", iTween.EaseType.easeInElastic, "delay", 1.0f, "time", 0.5, "islocal", true));		

	}
}
