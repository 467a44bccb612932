/*
 * Holds the current round's score and turn progress behind a static Instance. Start sets Instance,
 * so it stays null until this component's Start has run, and a later ScoreHandler's Start replaces
 * it.
 */
using UnityEngine;

public class ScoreHandler : MonoBehaviour {
	
	private static ScoreHandler mInstance;
	
	private int mScore;
	private float mTurnProgress;
	
	public static ScoreHandler Instance
	{
		get
		{
			return mInstance;
		}
	}
	
	// Use this for initialization
	void Start () {
		mInstance = this;
	}
	

	
	public int Score
	{
		get
		{
			return mScore;
		}
		
		set
		{
			mScore = value;
		}
	}
	public float TurnProgress
	{
		get
		{
			return mTurnProgress;
		}
		
		set
		{
			mTurnProgress = value;
		}
	}
	
}
