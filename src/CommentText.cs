/*
 * Shows a comment by tweening its scale in and then out.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommentText : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}


    public void SetComment(string comment)
    {
        GetComponent<Text>().text = comment;

        // The grow tween ends at 1.1 s and the shrink starts at 1.2 s, so the text shows briefly
        // and then collapses to zero scale.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.0f, "y", 1.0f, "easeType", iTween.EaseType.easeOutElastic, "delay", .1f, "time", 1, "islocal", true));
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "easeType", iTween.EaseType.easeInElastic, "delay", 1.2f, "time", 0.5, "islocal", true));
    }
}
