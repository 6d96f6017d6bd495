/*
 * One script is placed on several objects, and each object's name picks which trigger contact it
 * handles. The picker carries banana dirt pieces to the "tray", which slides in and out through
 * CCMoveTo. After three deliveries the picker leaves the screen and the next tool appears. The
 * magnifying glass loads the ball minigame scene. The comb clears the head germs and opens the
 * germs minigame. A bandage on "bodycut" starts its animation and opens the bandage scroll.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class Level8 : MonoBehaviour {
	/// <summary>
	/// bannanacount is static, so every instance shares it. It is reset in Start and again when it
	/// reaches three.
	/// </summary>
	static int bannanacount=0 ;
	public GameObject particle;
	public GameObject nexttool;
	public GameObject minigame;
	public static int bandichcount;
	public GameObject lipsnormal;
	public GameObject lipshappy;
	public GameObject bandigescrollmanager;
	public GameObject bandigescroll;

	// Use this for initialization
	void Start () {
		Camera.main.aspect = 0.66666666666666666666666666666667f;
		AddMap.flaginterstitial = true;
		bannanacount = 0;
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (gameObject.name == "bannanadirt" && col.gameObject.name == "picker") {
			// The picker's own sprite being visible means it is empty. Picking up a piece switches
			// it to its loaded "picker" child sprite, removes this dirt piece, slides the tray to
			// (-2, 1) over 0.5 seconds and hides the tray's dirt.
			if (col.GetComponent<SpriteRenderer> ().enabled == true) {
				GameObject.Find ("banandirtsound").GetComponent<AudioSource> ().Play ();
				col.GetComponent<SpriteRenderer> ().enabled = false;
				col.transform.Find ("picker").GetComponent<SpriteRenderer> ().enabled = true;
				Destroy (gameObject, 0);
				Destroy (GameObject.Find ("tray").GetComponent<CCMoveTo>());
				GameObject.Find("tray").AddComponent<CCMoveTo> ().create (new Vector3 (-2f, 1, 0), 0.5f,false);
				GameObject.Find ("tray").transform.Find ("dirt").GetComponent<SpriteRenderer> ().enabled = false;

			}
		}
		if (gameObject.name == "tray" && col.gameObject.name == "picker") {
			// The child sprite being visible means the picker is loaded. The reset that follows
			// the count check runs on every delivery, so the tray always slides back to (-5, 1)
			// with its dirt shown.
			if (col.transform.Find ("picker").GetComponent<SpriteRenderer> ().enabled == true) {
				GetComponent<AudioSource> ().Play ();
				bannanacount++;
				// On the third delivery the picker loses its DragScript and slides to x = 5 at its
				// current height over 1 second. A particle spawns at the origin and the next tool
				// appears 1 second later.
				if (bannanacount >= 3) {

					col.transform.Find ("toolcomingsound").GetComponent<AudioSource> ().Play ();
					bannanacount = 0;
					Destroy (col.GetComponent<DragScript> ());
					col.gameObject.AddComponent<CCMoveTo> ().create (new Vector3 (5f, col.transform.position.y, 0), 1f, true);
					Instantiate (particle, Vector2.zero, Quaternion.identity);
					// Invoke finds the method by its name string, so renaming ShowNexttool stops
					// the next tool from appearing, and the compiler gives no error.
					Invoke ("ShowNexttool", 1f);
				}
				col.GetComponent<SpriteRenderer> ().enabled = true;
				col.transform.Find ("picker").GetComponent<SpriteRenderer> ().enabled = false;
				transform.Find ("dirt").GetComponent<SpriteRenderer> ().enabled = true;
				Destroy (GameObject.Find ("tray").GetComponent<CCMoveTo> ());
				GameObject.Find ("tray").AddComponent<CCMoveTo> ().create (new Vector3 (-5f, 1, 0), .5f,false);
			}
		}
		if (gameObject.name == "ballminigamerect" && col.gameObject.name == "magnifyingglass") {
			// Application.LoadLevel loads the scene by name, so "Level8minigame" has to be
			// included in the build's scene list.
			Application.LoadLevel ("Level8minigame");
		}

		if (gameObject.name == "germsminigamerect" && col.gameObject.name == "comb") {
			// The collider is destroyed so the comb can start the minigame only once.
			Destroy (GetComponent<BoxCollider2D> ());
			GameObject.Find ("character").transform.Find ("headgerms").gameObject.SetActive (false);
			GameObject.Find ("tools").transform.Find ("comb").gameObject.SetActive (false);
			minigame.SetActive (true);
		}
		if (gameObject.name == "bodycut" && col.gameObject.name == "bandich") {
			col.GetComponent<DragScript> ().isdragging = false;
			col.transform.position = new Vector2 (2f, -0.89f);
			col.gameObject.SetActive (false);
			GetComponent<AudioSource> ().Play ();
			GameObject bandich = transform.Find ("bandich").gameObject; 
			bandich.GetComponent<Animator> ().enabled = true;
			bandigescrollmanager.GetComponent<ScrollManager>().ObjSelected=bandich;
			bandigescroll.SetActive (true);
			GetComponent<SpriteRenderer> ().enabled = false;

			transform.Find ("arrow").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);

			Destroy (GetComponent<BoxCollider2D> ());
			bandichcount++;
			print ("bandichcount =" + bandichcount);
		}

	}
	/// <summary>
	/// Switches the lips shown on the face from the normal object to the happy one.
	/// </summary>
	void showhappyExpresssion(){
		lipshappy.SetActive (true);
		lipsnormal.SetActive (false);	
	}
	void ShowNexttool(){
		nexttool.SetActive (true);
	}

}
