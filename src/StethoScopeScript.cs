/*
 * Lets the player drag a tool over the patient until a fill bar completes, then sends the tool
 * away and brings in the thermometer. Trigger contact sets overPatient and plays the second
 * AudioSource. While the tool is dragged over the patient, front.fillAmount rises each frame.
 * After release with a full bar, the tool slides down, the ring is destroyed, and Wait swaps the
 * patient's colliders and activates thermoMeter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StethoScopeScript : MonoBehaviour {

	private AudioSource[] sounds;
	private AudioSource sound2;
	private Collider2D[] colls;
	private Collider2D coll1;
	private Collider2D coll2;

	public GameObject hButton;
	private	Vector3 posOut = new Vector3(0f,-10f,0f);
	private	Vector3 posIn = new Vector3(1.37f,-7.27f,0f);

	public GameObject thermoMeter;
	public GameObject back;
	public Image front;
	private bool drag;
	private bool overPatient;
	public GameObject ring;
	public GameObject FaceExpressionObject;



	void OnMouseDown(){		

		GetComponent<AudioSource>().playOnAwake = true;
		GetComponent<AudioSource>().enabled = false;
		back.SetActive(true);
		ring.SetActive(true);
		ring.GetComponent<Renderer>().sortingOrder = 2;

		drag = true;

	}

	void OnMouseUp(){

		sound2.Pause();
		back.SetActive(false);
		ring.GetComponent<Renderer>().sortingOrder = 0;
		drag = false;

	}

	// Use this for initialization
	void Start () {

		// Needs the object "DoctorKids_character_kid boy 1" active with at least two Collider2D
		// components; Wait later enables the first and disables the second.
		colls = GameObject.Find("DoctorKids_character_kid boy 1").GetComponents<Collider2D>();
		coll1 = colls[0];
		coll2 = colls[1];

		sounds = GetComponents<AudioSource> ();
		sound2 = sounds [1];
		hButton.SetActive(true);
		GetComponent<AudioSource>().Play();
		AddMap.flaginterstitial = true;
	
	}
	
	// Update is called once per frame
	void Update () {

		// Adding 0.005 per frame fills an empty bar after 200 frames of dragging over the patient,
		// and Image caps fillAmount at 1.
		if (overPatient == true && drag == true)
			front.fillAmount += 0.005f;
		else if (overPatient == false && drag == false)
			front.fillAmount = front.fillAmount;

		if (this.transform.position == posIn) {
			GetComponent<Collider2D> ().enabled = true;
		}

		if (drag == false && front.fillAmount >= 1) {
			GetComponent<AudioSource> ().enabled = true;
			Object.Destroy (ring);
			this.transform.position = Vector3.MoveTowards (this.transform.position, this.transform.position + posOut, Time.deltaTime * 15);
			StartCoroutine(Wait());

		
		} else if (drag == true) {
						
			Vector3 refPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Building from a Vector2 sets z to 0, and the offsets place the tool below and left
			// of the pointer.
			this.transform.position = new Vector2(refPos.x-0.2f, refPos.y-4.7f);	
				
		}		

		else if (drag == false) 
		{		
			this.transform.position = Vector3.MoveTowards(this.transform.position, posIn, Time.deltaTime*15);
		}
	}

	IEnumerator Wait(){
		yield return new WaitForSeconds(0.5f);
		coll1.enabled = true;
		coll2.enabled = false;
		thermoMeter.SetActive (true);
	}
	
	void OnTriggerEnter2D(){

		overPatient = true;
		sound2.enabled = true;
		sound2.Play (); 

	}

	void OnTriggerExit2D(){

		overPatient = false;
		sound2.enabled = false;
	}
}
