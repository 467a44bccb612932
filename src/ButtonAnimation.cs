/*
 * Pulses the object's scale without end: it grows at growFactor per second until x reaches
 * maxSize, waits waitTime, shrinks back to 1 and waits again.
 */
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
	
    /// <summary>
    /// Each call starts another loop acting on the same transform, alongside the one started in
    /// Start.
    /// </summary>
    public void StartAnimation()
    {
        StartCoroutine(Scale());
    }
	IEnumerator Scale () {
        while (true)
        {
            while (maxSize > this.transform.localScale.x)
            {
                this.transform.localScale += Vector3.one * Time.deltaTime * growFactor;
                yield return null;
            }
            yield return new WaitForSeconds(waitTime);
            while (1.0f < this.transform.localScale.x)
            {
                this.transform.localScale -= Vector3.one * Time.deltaTime * growFactor;
                yield return null;
            }
            yield return new WaitForSeconds(waitTime);

        }
    }
}
