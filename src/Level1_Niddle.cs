/*
 * Lets the player drag a needle onto a shirt wound and then starts the shirt minigame. Pressing
 * hides the parent's sprite, shows a guide arrow and removes the parent's Animator; dragging
 * follows the pointer; releasing returns the needle to its start. Touching shirt_wound plays the
 * wound animation, snaps the needle there and runs a one-second stitch animation, after which
 * every ShirtMiniGameList object is activated.
 */
using UnityEngine;
using System.Collections.Generic;
using cocos2d;

public class Level1_Niddle : ActionManager 
{
	
	public bool isdragging;
	Vector3 startpoint;
	[HideInInspector]
	public GameObject arrowObject;
	
	[HideInInspector]
	public List<GameObject> ShirtMiniGameList;
	
	public AudioSource StichSound;
	
	// Use this for initialization
	void Start () 
	{
	
		// Local position is kept so OnMouseUp can return the needle relative to its parent.
		startpoint = transform.localPosition;

	}
	
	void OnMouseDown()
	{
		
		
		isdragging = true;
		transform.parent.GetComponent<SpriteRenderer>().enabled = false;
		
		arrowObject.SetActive(true);
		
		
		GetComponent<AudioSource>().Play ();
		
		if(transform.parent.GetComponent<Animator>()!=null)
		{
			Destroy(transform.parent.GetComponent<Animator>());
		}
	}
	
	
	void OnMouseDrag()
	{
		if (isdragging) 
		{
			
			
			Vector3 point= Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			Vector3 mydrag= new Vector3(point.x,point.y,0);
			
			
			transform.position= mydrag;
		}
	}
	
	void OnMouseUp()
	{
		
		arrowObject.SetActive(false);
		
		if (isdragging) 
		{
			
			isdragging= false;
			transform.localPosition = startpoint;
			
			transform.parent.GetComponent<SpriteRenderer>().enabled = true;
			
		}
		
		
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		
		if(other.gameObject.name.Equals("shirt_wound"))
		{
			
			Debug.Log("OnTriggerEnter2D ********* niddle ***********");
			
			other.gameObject.GetComponent<Animator>().enabled = true;

			transform.position = new Vector3(-0.3f,-1.03f,0);
			
			Destroy(GetComponent<BoxCollider2D>());
			
			
			
			
			
			// Clearing the flag ends dragging and stops OnMouseUp from snapping the needle back
			// off the wound.
			isdragging = false;
			
			
			
			
			// Ten 0.1-second turns between +15 and -15 degrees take one second, played alongside a
			// one-second slide to x -0.5.
			Spawn seq = new Spawn(new Action[]{new Sequence(new Action[]{new RotateTo(new Vector3(0,0,15),0.1f),
				new RotateTo(new Vector3(0,0,-15),0.1f),
				new RotateTo(new Vector3(0,0,15),0.1f),
				new RotateTo(new Vector3(0,0,-15),0.1f),
				new RotateTo(new Vector3(0,0,15),0.1f),
				new RotateTo(new Vector3(0,0,-15),0.1f),
				new RotateTo(new Vector3(0,0,15),0.1f),
				new RotateTo(new Vector3(0,0,-15),0.1f),
				new RotateTo(new Vector3(0,0,15),0.1f),
				new RotateTo(new Vector3(0,0,-15),0.1f)}),new MoveTo(new Vector3(-0.5f,-1.03f,0),1,false)});

            StichSound.Play();
			
			this.AddAction(seq);
			
			Invoke("StartMiniGame",1.0f);
			
			
		}
		
		
		
	}
	
	
	void StartMiniGame()
	{

        StichSound.Stop();
		
		
		
		Debug.Log("***********    StartMiniGame      ****************");
		
		// The parent is removed one second later, after the minigame objects are already shown.
		Destroy(transform.parent.gameObject,1);
		
		foreach(GameObject minigameobject in ShirtMiniGameList)
		{
			minigameobject.SetActive(true);
		}
		
		
	 
	}
}
