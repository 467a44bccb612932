using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonAnimation : MonoBehaviour {

    public float maxSize;
    public float growFactor;
    public float waitTime;

	// Use this for initialization
	void Start () {
        StartCoroutine(Scale());
	}
	
    public void StartAnimation()
    {
        StartCoroutine(Scale());
    }
	IEnumerator Scale () {
        float timer = 0f;
        while (true)
        {
            while (maxSize > this.transform.localScale.x)
            {
                timer += Time.deltaTime;
                this.transform.localScale += new Vector3(1, 1, 1) * Time.deltaTime * growFactor;
                yield return null;
            }
            yield return new WaitForSeconds(waitTime);
            timer = 0;
            while (1.0f < this.transform.localScale.x)
            {
                timer += Time.deltaTime;
                this.transform.localScale -= new Vector3(1, 1, 1) * Time.deltaTime * growFactor;
                yield return null;
            }
            timer = 0;
            yield return new WaitForSeconds(waitTime);

        }
    }
}
