/*
 * Lays out a background grid at start: 14 columns, each made of five copies of _Patterns[1]. One
 * copy sits at each of the five pattern pointers' heights, and the columns run along x from the
 * first pointer.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenPatternHandler : MonoBehaviour {
	
	public GameObject[] _Patterns;
	public Transform[] _PatternPointers;
	
	List<GameObject> patternList = new List<GameObject>();
	// Use this for initialization
	void Start () {
		LoadPatterns();
	}
	
	void LoadPatterns()
	{
		// Needs at least two entries in _Patterns and five in _PatternPointers.
		for(int i = 0; i < 14; i++)
		{
			GameObject pattern = Instantiate(_Patterns[1]);
			// Only the first-row copy of each column is kept in the list; the list exists to space
			// the next column from the one before it.
			patternList.Add(pattern);
			
			Vector3 patternPos = _PatternPointers[0].position;
			
			if(patternList.Count > 1)
			{	
				patternPos = patternList[patternList.Count-2].transform.position;
				// The gap adds 7 × bounds.max.x for the new sprite and for the previous one; with
				// 0.5 for each, the columns sit 3.5 + 3.5 = 7 units apart.
				patternPos.x += ((patternList[patternList.Count-1].GetComponent<SpriteRenderer>().sprite.bounds.max.x * 3.5f)*2)
					+ ((patternList[patternList.Count-2].GetComponent<SpriteRenderer>().sprite.bounds.max.x * 3.5f)*2);
			}

			pattern.transform.position = patternPos;
			
			GameObject pattern1 = Instantiate(_Patterns[1]);
			
			// Each later copy reuses the column's x and takes only the pointer's y.
			patternPos.y = _PatternPointers[1].position.y;
			pattern1.transform.position = patternPos;
			
			GameObject pattern2 = Instantiate(_Patterns[1]);
			
			patternPos.y = _PatternPointers[2].position.y;
			pattern2.transform.position = patternPos;
			
			GameObject pattern3 = Instantiate(_Patterns[1]);
			
			patternPos.y = _PatternPointers[3].position.y;
			pattern3.transform.position = patternPos;
			
			GameObject pattern4 = Instantiate(_Patterns[1]);
			
			patternPos.y = _PatternPointers[4].position.y;
			pattern4.transform.position = patternPos;
		}
	}
}
