/*
 * Shows a floating "+score" TextMesh pop-up at a given position and size, which iTween raises and
 * fades before the object is destroyed.
 */
using UnityEngine;

public class ScoreEffect : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{	
	}
	
	public void SetScore( int score, Vector3 pos , int fontsize)
	{
		transform.position = pos;
		GetComponent<TextMesh>().text = "+" + score;
		GetComponent<TextMesh>().fontSize = fontsize;
		
		
		
		// The rise is set to 6 s, but the object is destroyed at 2.5 s, so only part of it shows;
		// the fade starts at 1.1 s and ends at 2.1 s.
		iTween.MoveBy (this.gameObject,iTween.Hash("y", 5, "easeType",iTween .EaseType .linear ,"delay",0.1f ,"time", 6, "islocal" , true));
		iTween.ScaleBy (this.gameObject,iTween.Hash("x", 1f , "y" , 1f ,"easeType",iTween .EaseType .linear ,"delay",0.1f ,"time", 2, "islocal" , true));
		iTween.FadeTo (this.gameObject ,iTween .Hash("alpha",0,"easeType",iTween .EaseType .linear,"delay",1f ,"time", 1,"islocal" , true));
				
		Destroy(gameObject,2.5f);
	}
	
}
