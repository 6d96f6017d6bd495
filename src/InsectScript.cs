/*
 * Runs the insect-plucking minigame from the state of the plucker's sprite. Each frame
 * PositionChange checks that sprite: pluckerOut switches the four insects' colliders off, enables
 * the tray's collider and slides the tray in, while pluckerIn does the reverse and slides it out.
 * When a plucker showing pluckerIn touches this insect, the insect is hurt and moved aside, and
 * the plucker is flipped to pluckerOut, which the next frame turns into the tray sliding in.
 */
using UnityEngine;

public class InsectScript : MonoBehaviour 
{

	[HideInInspector]
	public Sprite pluckerOut;
	[HideInInspector]
	public Sprite pluckerIn;
	[HideInInspector]
	public GameObject plucker;

	
	private Vector3 trayPosOut = new Vector3(-5.21f,-1.64f,0f);

	private Vector3 trayPosIn = new Vector3(-3.11f,-1.64f,0f);

	private Vector3 newPosition;

	public GameObject myTray;
	[HideInInspector]
	public GameObject FaceExpressionObject;
	[HideInInspector]
	public AudioSource ouchSound;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		PositionChange ();
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{ 
		GetComponent<AudioSource> ().Play ();
		
		// Runs on every trigger contact, even one that does not take the insect.
		GameObject.Find ("insect_Trary").GetComponent<Renderer>().sortingOrder = 0;
		
		if (other.GetComponent<SpriteRenderer>().sprite == pluckerIn) 
		{
			FaceExpressionObject.GetComponent<CharacterExpressions>().ChangeExpression(CharacterExpressions.EXPRESSION.HURT, false);
			ouchSound.Play();
			GetComponent<Collider2D>().enabled = false;
			GetComponent<Renderer>().sortingOrder = -3;
			GetComponent<Renderer>().sortingLayerName = "Default";
			gameObject.transform.position = new Vector3(3.92f,-2f,0);
			
			other.GetComponent<SpriteRenderer>().sprite = pluckerOut;
			
		}
		
		
	}
	
	
	
	
	
	private void PositionChange()
	{
		if (plucker != null) 
		{
			if(plucker.GetComponent<SpriteRenderer>().sprite == pluckerOut)
			{
				GameObject.Find("insect_").GetComponent<Collider2D>().enabled = false;
				GameObject.Find("insect_1").GetComponent<Collider2D>().enabled = false;
				GameObject.Find("insect_2").GetComponent<Collider2D>().enabled = false;
				GameObject.Find("insect_3").GetComponent<Collider2D>().enabled = false;
				newPosition = trayPosIn;
				myTray.GetComponent<Collider2D>().enabled = true;
				
			}
			
			if(plucker.GetComponent<SpriteRenderer>().sprite == pluckerIn)
			{
				GameObject.Find("insect_").GetComponent<Collider2D>().enabled = true;
				GameObject.Find("insect_1").GetComponent<Collider2D>().enabled = true;
				GameObject.Find("insect_2").GetComponent<Collider2D>().enabled = true;
				GameObject.Find("insect_3").GetComponent<Collider2D>().enabled = true;
				newPosition = trayPosOut;
				myTray.GetComponent<Collider2D>().enabled = false;
				
			}
		}
		
		
		
		if (myTray != null) 
		{
			// At 0.5 units per second the 2.1 units between the two tray positions take about 4.2
			// seconds; newPosition is the origin until a plucker state sets it.
			myTray.transform.position = Vector3.MoveTowards(myTray.transform.position,newPosition ,Time.deltaTime*0.5f);
		}
	}
}
