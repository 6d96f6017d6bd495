/*
 * Drag-to-feed spoon whose own sprite fades while its trigger touches an object tagged Kid. If it
 * is released after alpha reaches zero, the face turns happy and the level-complete dialogue
 * opens. Update then slides the spoon left, shows part and starts SpoonWait, which destroys every
 * Wnd-tagged object, saves SavedLeve2 after one second and destroys the spoon. Start expects two
 * AudioSources, at least two Collider2Ds and an object named "level 2_kid" with a collider.
 */
using UnityEngine;
using System.Collections;
public class SpoonScript : MonoBehaviour {
	
	Vector3 pos = new Vector3(1.71f,-1.64f,0.0f);
	Vector3 finalPos = new Vector3(10.0f,0.0f,0.0f);
	AudioSource[] sounds;
	AudioSource sound1;
	AudioSource sound2;
	Collider2D[] colls;
	Collider2D coll2;
	public GameObject LipsOpen;
	
	bool feeding;
	bool drag;
	public GameObject part;
	int getPef;
	public GameObject FaceExpressionObject;
	public GameObject levelcompletedialogue;


	void OnMouseDown() 
	{
		// The first sound is silenced while dragging and re-enabled once the spoon leaves.
		sound1.playOnAwake=true;
		sound1.enabled=false;
		
		coll2.isTrigger = true;
		
		drag = true; 
		LipsOpen.SetActive(true);
	}
	
	void OnMouseUp() 
	{
		coll2.isTrigger = false;
		drag = false;
		LipsOpen.SetActive(false);
		
		if(drag == false)
		{
			
			if(this.GetComponent<Renderer>().material.color.a <= 0)
			{
				FaceExpressionObject.GetComponent<CharacterExpressions>().ChangeExpression(CharacterExpressions.EXPRESSION.HAPPY,true);
				levelcompletedialogue.SetActive(true);
			}
		}
	}




	// Use this for initialization
	void Start ()
	{
		sounds = GetComponents<AudioSource>();
		
		sound1 = sounds[0];
		sound2 = sounds[1];
		colls = GetComponents<Collider2D>();
		coll2 = colls[1];
		GameObject.Find ("level 2_kid").GetComponent<Collider2D> ().enabled = true;

		getPef = PlayerPrefs.GetInt ("unl2");
		sound1.Play();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(feeding)
		{
			// An alpha of exactly 0 still passes this check, so the last step can reach -0.01; the
			// later checks use <= 0 and still treat that as finished.
			if(GetComponent<Renderer>().material.color.a >= 0)
			{
				float alpha = GetComponent<Renderer>().material.color.a;
				alpha -= 0.01f;
				GetComponent<Renderer>().material.color = new Color(1f,1f,1f,alpha);
			}
			
		}
		
		if(GetComponent<Renderer>().material.color.a <= 0)
		{
			sound2.enabled=false;
			
		}
		if(drag == false)
		{
			if(GetComponent<Renderer>().material.color.a <= 0)
			{
				LipsOpen.SetActive(false);
				transform.position = Vector3.MoveTowards (transform.position, 
				                                          transform.position - finalPos, 
				                                          Time.deltaTime * 15f);
				
				sound1.enabled=true;
				
				if(part!=null)
				{
					part.SetActive (true);
				}
				
				// Starts on every frame until the Destroy in SpoonWait takes effect about one
				// second later, so SpoonWait can run several times.
				StartCoroutine(SpoonWait());
				return;
				
			}
		}
		if(drag == true) {
			Vector3 position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			gameObject.transform.position = new Vector2(position.x - 1f, position.y);
		}
		else{
			gameObject.transform.position = Vector3.MoveTowards (transform.position, pos, Time.deltaTime * 15f);	
		}
		
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// Matches by tag, so any object tagged Kid starts feeding.
		if (other.tag == "Kid") {
			sound2.Play ();
			feeding = true;
		}
		
	}
	void OnTriggerExit2D () 
	{
		if (sound2 != null) {
			sound2.Stop ();
		}
		feeding = false;
	}
	
	IEnumerator SpoonWait()
	{
		GameObject[] bWounds = GameObject.FindGameObjectsWithTag("Wnd");
		foreach (GameObject g in bWounds)
		{
			Destroy(g);
		}
		yield return new WaitForSeconds(1.0f);
		PlayerPrefs.SetInt ("SavedLeve2",1);
		Destroy (gameObject);
	}
	
	
}
