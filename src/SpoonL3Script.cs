/*
 * Runs a drag-to-feed spoon: while the spoon overlaps the kid object, the "spoon-filled" sprite
 * loses 0.01 alpha per frame. Once that alpha reaches zero and the spoon is not held, it saves
 * unl3, slides away, shows the rating dialogue once, activates part and enables CCMoveTo on its
 * parent. At any other time when it is not dragged, Update eases the spoon back to its rest point
 * pos. Start expects at least two AudioSources on this object and a Collider2D on the object named
 * as the kid.
 */
using UnityEngine;

public class SpoonL3Script : MonoBehaviour {

	Vector3 posOut = new Vector3(10f,0.0f,0.0f);
	Vector3 pos = new Vector3(1.87f,-1.5f,0.0f);
	AudioSource[] sounds;
	AudioSource sound1;
	AudioSource sound2;
	Collider2D[] colls;
	Collider2D col1;
	Collider2D col2;
	int getPef;
public	GameObject sun;
	public GameObject mouthOpen;
	public GameObject part;
	public GameObject rateusDialogue;

	bool feeding;
	bool drag;
	public GameObject FaceExpressionObject;
	/// <summary>
	/// While dragging, the collider becomes a trigger so that overlaps with the kid fire
	/// OnTriggerEnter2D, and the first AudioSource is disabled.
	/// </summary>
	void OnMouseDown(){
		GetComponent<Collider2D> ().isTrigger = true;
		GetComponent<AudioSource>().playOnAwake=true;
		GetComponent<AudioSource>().enabled=false;
		drag=true;



		
		
		
	}
	void OnMouseUp(){
		GetComponent<Collider2D>().isTrigger = false;
		drag=false;

		if(drag == false)
		{
			
			// The happy face appears only if the food has fully faded when the spoon is released.
			if(GameObject.Find("spoon-filled").GetComponent<Renderer>().material.color.a <= 0)
			{
				FaceExpressionObject.GetComponent<CharacterExpressions>().ChangeExpression(CharacterExpressions.EXPRESSION.HAPPY,true);
		}
	}
}
	// Use this for initialization
	void Start ()
	{
				sounds = GetComponents<AudioSource>();
				sound1 = sounds [0];
				sound2 = sounds [1];
				getPef = PlayerPrefs.GetInt ("unl3");
				Destroy (GameObject.Find ("ice_pack 1"));
		GetComponent<AudioSource> ().Play ();
		colls = GameObject.Find ("DoctorKids_character_kid boy 1").GetComponents<Collider2D> ();
		col1 = colls [0];
		col1.enabled = true;
	
	}
	
	// Update is called once per frame
	void Update () {
	

				// Vector3 equality is approximate, so the collider is turned back on once the
				// spoon has settled at its rest point.
				if (transform.position == pos) {
						GetComponent<Collider2D> ().enabled = true;
				}
				if (GameObject.Find ("spoon-filled").GetComponent<Renderer> ().material.color.a <= 0) {
						sound2.Stop ();
						mouthOpen.SetActive (false);
				}
				if (feeding) {
						float alpha = GameObject.Find ("spoon-filled").GetComponent<Renderer> ().material.color.a;
						alpha -= 0.01f;
						GameObject.Find ("spoon-filled").GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f, alpha);
				}
				
				if (drag == false) {
						if (GameObject.Find ("spoon-filled").GetComponent<Renderer> ().material.color.a <= 0) {
								PlayerPrefs.SetInt ("unl3", 1);
								GetComponent<AudioSource> ().enabled = true;
								// The target is always 10 units left of the current spot, so the
								// spoon keeps moving left at up to 20 units per second on every
								// frame.
								transform.position = Vector3.MoveTowards (transform.position, 
                                                                         transform.position - posOut, 
                                                                         Time.deltaTime * 20f);	
								
								// part is still inactive only on the first finished frame, so the
								// rating dialogue is created once before part is activated just
								// below.
								if (part != null && !part.gameObject.activeSelf) {
										Instantiate (rateusDialogue,Vector3.zero,Quaternion.identity);
								}
								if (part != null) {
										part.SetActive (true);
								}
								transform.parent.gameObject.GetComponent<CCMoveTo> ().enabled = true;
								// Returning here skips the drag and return-to-rest code, which
								// would otherwise pull the spoon back to pos.
								return;
						}
				}
				if (drag == true) {
						Vector3 position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
						// Holds the spoon 1 unit to the left of the pointer.
						transform.position = new Vector2 (position.x - 1f, position.y);
			
				} else if (drag == false) {
						transform.position = Vector3.MoveTowards (transform.position, 
                                                              pos, 
                                                              Time.deltaTime * 20f);

				}


		}

	void OnTriggerEnter2D (Collider2D col) 
	{
		// Feeding starts only when the object's name matches the kid exactly.
		if(col.gameObject.name.Equals ("DoctorKids_character_kid boy 1")){
			sound2.Play ();
			mouthOpen.SetActive(true);
			feeding = true;
		}
	}
	void OnTriggerExit2D (Collider2D col)
	{
		if (col.gameObject.name.Equals ("DoctorKids_character_kid boy 1")) {
						sound2.Stop ();
						feeding = false;
						mouthOpen.SetActive (false);
		}
	}


}
