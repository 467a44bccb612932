/*
 * When the prop hits an object named "Ground", its Rigidbody2D becomes Static, so it stays where
 * it landed.
 */
using UnityEngine;

public class Property : MonoBehaviour {

	public Property () {
	}

	// Use this for initialization
	void Start () {
		
	}

	void OnCollisionEnter2D (Collision2D collision) {
		if (collision.transform.name == "Ground") {
			this.gameObject.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Static;
		}
	}
}
