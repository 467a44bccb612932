/*
 * Builds a level's scenery from the environment number saved under "Environment" in PlayerPrefs.
 * It loads three background textures into the raw image layers, then lays out a row of props
 * cloned from the _Property template, each given a sprite from that environment's Resources
 * folder. Start runs both steps. OnCreateData reruns only the prop step, which appends to the same
 * list, so the new props continue the row from its last two entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnvironmentHandler : MonoBehaviour {

	public GameObject		_Property;

	public RawImage			_Layer1;
	public RawImage			_Layer2;
	public RawImage			_Layer3;

	private List<GameObject> propertyList = new List<GameObject>();
	private bool firstTime;

	// Use this for initialization
	void Start () {
		SetEnvironment (PlayerPrefs.GetInt ("Environment"));
		SetProperties (PlayerPrefs.GetInt ("Environment"));
	}

	void OnCreateData() {
		SetProperties (PlayerPrefs.GetInt ("Environment"));
	}
	
	private void SetEnvironment(int environmentNo) {
		_Layer1.texture = Resources.Load<Texture> ("Environments/" + environmentNo + "/1");
		_Layer2.texture = Resources.Load<Texture> ("Environments/" + environmentNo + "/2");
		_Layer3.texture = Resources.Load<Texture> ("Environments/" + environmentNo + "/3");

		if (environmentNo == 1) {
			// The int overload of Random.Range excludes its upper bound, so index is 0 or 1 and
			// one of the two tint sets is always applied; other environment numbers keep the
			// images' current colors.
			int index = Random.Range (0, 2);
			if (index == 0) {
				_Layer1.color = new Color32 (0, 201, 255, 255);
				_Layer2.color = new Color32 (0, 203, 188, 255);
				_Layer3.color = new Color32 (0, 164, 255, 255);
			} else if (index == 1) {
				_Layer1.color = new Color32 (209, 201, 94, 255);
				_Layer2.color = new Color32 (216, 203, 73, 255);
				_Layer3.color = new Color32 (219, 164, 90, 255);
			}
		}
	}

	private void SetProperties(int environmentNo) {
		Object[] sprites = Resources.LoadAll ("Properties/" + environmentNo, typeof(Sprite));

		// Each loaded sprite is cycled through 12 times in round-robin order; with 3 sprites, i
		// runs 0..35 and index repeats 0,1,2,0,1,2.
		for (int i = 0; i < (sprites.Length * 12); i++) {
			
			int index = i % sprites.Length;
			// Sprite 0 is placed only on the very first pass of the first call and skipped every
			// other time; with 3 sprites the first call makes 25 props and each later call makes
			// 24.
			if (index == 0) {
				if (!firstTime) {
					firstTime = true;
				} else {
					continue;
				}
			}

			GameObject go = Instantiate (_Property);
			go.GetComponent<SpriteRenderer> ().sprite = (Sprite) sprites [index];
			propertyList.Add (go);
			Vector3 position = _Property.transform.position;

			if ((propertyList.Count == 1) && (PlayerPrefs.GetInt("Environment") == 3)) {
				go.transform.localScale = new Vector3 (2, 4.5f, 1);
				position.y = 26.5f;
			} else if ((propertyList.Count == 1) && (PlayerPrefs.GetInt("Environment") == 1)) {
				go.transform.localScale = new Vector3 (1, 2, 1);
				position.y = 11.0f;
			} else {
				position.y = 4;
			}

			// Each prop after the first starts from the previous prop's position and moves right
			// by both sprites' bounds.max.x plus a random gap. For example, a previous prop at x =
			// 10 with max.x values of 2 and 3 and a gap of 7 lands at x = 22. The gap is 5–9 units
			// below x = 1000 and 35–45 units beyond it.
			if (propertyList.Count > 1) {
				position = propertyList [propertyList.Count - 2].transform.position;
				if (position.x < 1000) {
					position.x += propertyList [propertyList.Count - 1].GetComponent<SpriteRenderer> ().sprite.bounds.max.x +
					propertyList [propertyList.Count - 2].GetComponent<SpriteRenderer> ().sprite.bounds.max.x + Random.Range (5f, 9f);
				} else {
					position.x += propertyList [propertyList.Count - 1].GetComponent<SpriteRenderer> ().sprite.bounds.max.x +
					propertyList [propertyList.Count - 2].GetComponent<SpriteRenderer> ().sprite.bounds.max.x + Random.Range (35f, 45f);
				}
			}

			// The second prop copies the first prop's raised y (26.5, 11 or 4), so it is dropped
			// to 1; later props then copy y = 1 along the row.
			if (propertyList.Count > 1 && position.y > 3.0f) {
				position.y = 1f;
			}
			go.transform.position = position;


			// The template's collider is removed and a new PolygonCollider2D is added, which takes
			// its outline from the sprite just assigned to the SpriteRenderer.
			Destroy (go.GetComponent<PolygonCollider2D> ());
			go.AddComponent<PolygonCollider2D> ();
	
		}
	}
}
