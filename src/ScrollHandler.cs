/*
 * Snaps horizontally scrolled content to page stops. Start sizes the stop array and, after a short
 * delay, computes one x offset per child. A mouse release waits half a second and then moves the
 * content to the first stop within one page width of where it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollHandler : MonoBehaviour {

	public GameObject _ScrollContent;
	public Vector3[] mPagePos;
	// Use this for initialization
	void Start () {
		mPagePos = new Vector3[_ScrollContent.transform.childCount];
		// The delay lets the layout size the content before its width is read.
		Invoke ("SetPages",0.2f);
	}

	void SetPages()
	{
		// The size fitter is switched off so the width measured next stays fixed.
		_ScrollContent.GetComponent<ContentSizeFitter> ().enabled = false;
		var pagePos = _ScrollContent.GetComponent<RectTransform> ().rect.width / _ScrollContent.transform.childCount;
		// With a width of 1,200, 3 children, left padding 20 and spacing 10, the result is 400 − 5
		// = 395, giving stops at 0, 395 and 790.
		pagePos -= (_ScrollContent.GetComponent<HorizontalLayoutGroup> ().padding.left - _ScrollContent.GetComponent<HorizontalLayoutGroup> ().spacing)/2;
		for (var i = 0; i < _ScrollContent.transform.childCount; ++i) {
			mPagePos [i].x =  pagePos * i;
			mPagePos [i].y = 0;
		}

	}

	public void OnMouseUp()
	{
		Invoke ("ScrollEnd",0.5f);
	}

	void  ScrollEnd()
	{
		int count;
		var pos = _ScrollContent.transform.localPosition.x;
		for(count = 0; count < mPagePos.Length; ++count)
		{
			var val = Mathf.Abs (pos);
			// mPagePos[1].x serves as the page width, so at least two children are needed; the
			// first stop less than one width below |x| is taken.
			if(((val - mPagePos[count].x) < mPagePos [1].x))
			{
				// Offsets are negated because the content moves left to show later pages.
				_ScrollContent.transform.localPosition =-mPagePos [count];
				break;
			}
		}

	}

}
