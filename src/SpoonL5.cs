/*
 * Another drag-to-feed spoon: while its trigger touches anything, the "spoon-filled" object fades
 * and the open-mouth object is shown. When this object's own alpha reaches zero and it is not
 * held, the spoon slides left, re-enables the first sound, enables CCMoveTo on its parent and
 * starts Wait, which shows the tray after half a second. Start expects two AudioSources and two
 * Collider2Ds, and col2 is the collider switched to a trigger during the drag.
 */
using UnityEngine;
using System.Collections;

public class SpoonL5 : MonoBehaviour {
	Vector3 posIn = new Vector3(1.76f,-1.8f,0.0f);
	
	Vector3 finalPos = new Vector3(10.0f,0.0f,0.0f);
	AudioSource[] sounds;
	AudioSource sound1;
	AudioSource sound2;
	Collider2D[] colls;
	Collider2D col1;
	Collider2D col2;
	public GameObject tray;
	public GameObject mOpen;
	public GameObject sLips;
	bool feeding;
	bool drag;
	public GameObject FaceExpressionObject;

	// Use this for initialization
	void Start () {
		sounds = GetComponents<AudioSource>();
		sound1 = sounds[0];
		sound2 = sounds[1];
		GetComponent<AudioSource>().Play();
		colls = GetComponents<Collider2D>();
		col1 = colls[0];
		col2 = colls[1];
	}
	void OnMouseDown() {
		mOpen.SetActive(true);
		col2.isTrigger = true;
		GetComponent<AudioSource>().playOnAwake=true;
		GetComponent<AudioSource>().enabled=false;
		drag = true;
	}
	void OnMouseUp() {
		col2.isTrigger = false;
		drag = false;
		mOpen.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
		// This reads this object's own material, but feeding fades the object found by the name
		// "spoon-filled", so finishing relies on the two being the same object.
		if(GetComponent<Renderer>().material.color.a<=0)
		{
			mOpen.SetActive(false);
			sound2.enabled=false;
			
		}
		if (feeding) {
			float alpha = GameObject.Find ("spoon-filled").GetComponent<Renderer> ().material.color.a;
			alpha -= 0.01f;
			GameObject.Find ("spoon-filled").GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f, alpha);
			
		}
		if (drag == false) {
			if (GetComponent<Renderer>().material.color.a <= 0) {
				transform.position = Vector3.MoveTowards (transform.position, 
				                                          transform.position - finalPos, 
				                                          Time.deltaTime * 15f);
				sound1.enabled = true;
				// Starts on every frame the exit branch runs, so several Wait coroutines can
				// overlap; each one only activates the tray.
				StartCoroutine (Wait ());
				
				transform.parent.gameObject.GetComponent<CCMoveTo> ().enabled = true;
				return;
			}
		}
		if (drag == true) {
			Vector3 position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// Holds the spoon 1 unit to the left of the pointer.
			transform.position = new Vector2 (position.x - 1f, position.y);	
		} else if (drag == false) {
			transform.position = Vector3.MoveTowards (transform.position, 
			                                          posIn, 
			                                          Time.deltaTime * 15f);		
		}
		
	}
	/// <summary>
	/// The other collider is not checked, so contact with any trigger starts feeding.
	/// </summary>
	void OnTriggerEnter2D ()
	{
		feeding = true;
	sound2.Play ();
		mOpen.SetActive (true);
	}
	void OnTriggerExit2D ()
	{
		feeding = false;
		sound2.Stop ();
		mOpen.SetActive (false);
			}
	IEnumerator Wait()
	{
		yield return new WaitForSeconds (0.5f);
		tray.SetActive (true);
	}
}
