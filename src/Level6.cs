/*
 * One script is placed on many objects in the scene, and each object's own name decides how it
 * reacts to clicks and trigger contacts. Clicking five "fly" objects clears the fly group and
 * turns on the tube tool. The plucker then moves wound pieces onto the "fruite_tray", which slides
 * in and out through CCMoveTo components. After four pieces the cotton tool is turned on. The tube
 * on "creamwound" starts the cream drop, the lazer on "germ" opens the minigame, and cotton over
 * the dirt pieces turns towelsound up or down.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class Level6 : MonoBehaviour {
	/// <summary>
	/// Counters are static so every instance of the script shares one tally; they are reset to zero
	/// when their goal is reached and when the scene starts.
	/// </summary>
	static int woundcount=0;
	static int beecount=0;
	public static int creamdropcount=0;


	public GameObject minigame;
	// Use this for initialization
	void Start () {

		Camera.main.aspect = 0.66666666666666666666666666666667f;
		AddMap.flaginterstitial = true;
		woundcount = beecount = creamdropcount = 0;

	}

	public GameObject firsttool;

	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown(){
		
		string objectName = this.gameObject.name;
		switch (objectName) {
		case "clsbtn":
			if (firsttool != null) {
				firsttool.SetActive (true);
			}
			GameObject.Find ("btnclicksound").GetComponent<AudioSource> ().Play ();
			// The close button sits two levels below the panel it removes, so the destroy goes to
			// its grandparent; firsttool is shown before the panel is destroyed.
			Destroy (this.gameObject.transform.parent.parent.gameObject);


			break;
		case "fly":
			GetComponent<AudioSource> ().Play ();
			// The collider is turned off first so a fly that was already hit can't be clicked
			// again and counted twice while its splash animation plays.
			GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<SpriteRenderer> ().enabled = false;
			Destroy (GetComponent<FlyScript>());
			this.transform.Find("splash").GetComponent<Animator> ().enabled = true;
			beecount++;
			// On the fifth fly, beecount goes from 4 to 5 and is reset to 0. The whole hierarchy
			// that holds the flies is destroyed after 1 second, which leaves time for the splash,
			// and the tube's collider and Animator are turned on.
			if (beecount >= 5) {
				beecount = 0;
				Destroy (this.transform.root.gameObject, 1f);
				GameObject.Find ("tools").transform.Find ("tube").GetComponent<BoxCollider2D> ().enabled = true;
				GameObject.Find ("tools").transform.Find ("tube").GetComponent<Animator> ().enabled = true;
			}
			break;
		}
	}

	void OnTriggerEnter2D (Collider2D col) {
		// The plucker's own sprite being visible means it is empty. Picking up a wound hides the
		// wound, switches the plucker to its "closed" child sprite, slides the tray to (-2, -2)
		// over 1 second and hides the tray's copy of the wound.
		if (gameObject.name=="wound" && col.gameObject.name == "plucker") {
			if (col.GetComponent<SpriteRenderer> ().enabled == true) {
				GetComponent<BoxCollider2D> ().enabled = false;
				GetComponent<AudioSource> ().Play ();
				GetComponent<SpriteRenderer> ().enabled = false;
				col.GetComponent<SpriteRenderer> ().enabled = false;
				col.transform.Find("closed").GetComponent<SpriteRenderer> ().enabled = true;
				// Any CCMoveTo already on the tray is destroyed before a new one is added with the
				// next target.
				Destroy (GameObject.Find("fruite_tray").GetComponent<CCMoveTo> ());
				GameObject.Find("fruite_tray").AddComponent<CCMoveTo> ().create (new Vector3 (-2f, -2f, 0), 1f,false);
				GameObject.Find("fruite_tray").transform.Find("wound").GetComponent<SpriteRenderer>().enabled=false;

			}
		}
		if (gameObject.name=="fruite_tray" && col.gameObject.name == "plucker") {
			// The "closed" sprite being visible means the plucker is carrying a piece. Dropping it
			// shows the wound on the tray, opens the plucker again and slides the tray back to
			// (-5, -2).
			if (col.transform.Find("closed").GetComponent<SpriteRenderer> ().enabled == true) {
				transform.Find ("wound").GetComponent<SpriteRenderer> ().enabled = true;
				GetComponent<AudioSource> ().Play ();
				col.GetComponent<SpriteRenderer> ().enabled = true;
				col.transform.Find("closed").GetComponent<SpriteRenderer> ().enabled = false;
				Destroy (GetComponent<CCMoveTo> ());
				gameObject.AddComponent<CCMoveTo> ().create (new Vector3 (-5f, -2f, 0), 1f,false);
				woundcount++;
				// On the fourth delivery, woundcount reaches 4 and is reset. The plucker's arrow
				// is hidden while its DragScript still exists, then the DragScript is removed, the
				// plucker is parked at local (-2.35, -3.39) and greyed out, and the cotton tool is
				// turned on.
				if (woundcount >= 4) {
					woundcount = 0;
					col.GetComponent<DragScript> ().isarrowshowing = false;
					col.GetComponent<DragScript> ().isArrowShowing ();
					Destroy (col.GetComponent<DragScript> ());
					col.transform.localPosition = new Vector2 (-2.35f, -3.39f);
					col.GetComponent<SpriteRenderer> ().color = Color.gray;
					GameObject.Find ("tools").transform.Find ("cotton").GetComponent<BoxCollider2D> ().enabled = true;
					GameObject.Find ("tools").transform.Find ("cotton").GetComponent<Animator> ().enabled = true;
				}
			}
		}

		if (gameObject.name=="creamwound" && col.gameObject.name == "tube") {
			GetComponent<AudioSource> ().Play ();
			GetComponent<BoxCollider2D> ().enabled = false;
			transform.Find ("drop").GetComponent<Animator> ().enabled = true;
			GetComponent<Animator> ().enabled = true;
			// creamdropcount is public, so it can be read outside this class. This class only
			// increases it here and resets it in Start.
			creamdropcount++;
		}
		// The germ's collider and Animator are turned off. The lazer is greyed, loses its
		// DragScript and is parked at local (0.46, -2.42), and the germ is removed 1 second after
		// the minigame opens.
		if (gameObject.name == "germ" && col.gameObject.name == "lazer") {
			transform.Find ("arrow").GetComponent<SpriteRenderer> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<Animator> ().enabled = false;
			col.GetComponent<SpriteRenderer> ().color = Color.gray;
			Destroy (col.GetComponent<DragScript> ());
			col.transform.localPosition = new Vector2 (0.46f, -2.42f);
			minigame.SetActive (true);
			Destroy (gameObject, 1f);
		}
		// Only the dirt pieces named "1", "2" and "3" under a parent called "dirt" react.
		// Towelsound volume goes to 1 when cotton enters a piece and back to 0 when it leaves one.
		if (gameObject.name == "1" || gameObject.name == "2" || gameObject.name == "3") {
			if (gameObject.transform.parent.name == "dirt" && col.gameObject.name == "cotton") {
					GameObject.Find ("towelsound").GetComponent<AudioSource> ().volume = 1f;
			}
		}
	}
	void OnTriggerExit2D (Collider2D col) {
		if (gameObject.name == "1" || gameObject.name == "2" || gameObject.name == "3") {
			if (gameObject.transform.parent.name == "dirt" && col.gameObject.name == "cotton") {
				GameObject.Find ("towelsound").GetComponent<AudioSource> ().volume = 0f;
			}
		}

	}
}
