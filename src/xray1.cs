/*
 * Moves the x-ray tool into use: it glides to posIn when free and follows the mouse while held.
 * Touching a BG-tagged object hands control to the XrayToolScritp component and disables this
 * script, the drag sound and the kid's collider.
 */
using UnityEngine;

public class xray1 : MonoBehaviour {
	
	/// <summary>
	/// Start expects at least two Collider2D and two AudioSource components; coll2 is the second
	/// collider, a trigger only while the tool is held.
	/// </summary>
	Collider2D[] colls ;
	Collider2D coll2 ;
	public GameObject ring;
	bool drag = false;
	private Vector3 posIn = new Vector3(-2.067f, 2.063f, 0);
	AudioSource[] sounds;
	AudioSource sound1, sound2;
	
	public GameObject hButton;
	
	void OnMouseDown()
	{
		sound2.Play();
		coll2.isTrigger = true;
		drag = true;
	}
	
	void OnMouseUp()
	{
		sound2.Stop();
		coll2.isTrigger = false;
		// GetComponent returns the first collider, so a release turns both colliders back to
		// non-triggers.
		GetComponent<Collider2D>().isTrigger = false;
		drag = false;
	}
	
	void Start () {
		
		sounds = gameObject.GetComponents<AudioSource>();
		sound1 = sounds[0];
		sound2 = sounds[1];
		
		sound1.Play();
		
		colls = gameObject.GetComponents<Collider2D>();
		
		coll2 = colls[1];
		
		GameObject.Find("DoctorKids_character_kid boy 1").GetComponent<Collider2D>().enabled = true;
		
		ring.GetComponent<Renderer>().sortingOrder = 3;
		
		hButton.SetActive(true);
		
	}
	
	void Update () {
		
		if (!drag)
		{
			// Glides at 15 units per second toward posIn.
			transform.position =  Vector3.MoveTowards(transform.position, posIn, Time.deltaTime*15);
		}

		
		if (drag)
		{
			Vector3 worldsPos;
			
			worldsPos = Camera.main.ScreenToWorldPoint(Input.mousePosition) ;
			// Converting the Vector2 sets z to 0.
			transform.position = new Vector2(worldsPos.x, worldsPos.y) ;
		}
		
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag =="BG")
		{
			// Start gave the ring sorting order 3, in front; -5 sends it behind.
			ring.GetComponent<Renderer>().sortingOrder = -5;
			
			// Disabling this component stops its Update, so afterward the tool neither follows the
			// mouse nor returns to posIn.
			GetComponent<xray1>().enabled = false;
			
			sound2.enabled = false;
			
			GetComponent<XrayToolScritp>().enabled = true;
			
			GameObject.Find("DoctorKids_character_kid boy 1").GetComponent<Collider2D>().enabled = false;
			
		}
	}
}
