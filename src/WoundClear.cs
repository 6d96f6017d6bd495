/*
 * Fades a wound out once cream touches it. The first Cream-tagged trigger plays a sound, swaps in
 * the splash sprite, disables this collider so the wound counts once, starts the fade and
 * increments the shared count.
 */
using UnityEngine;

public class WoundClear : MonoBehaviour {

	private bool fading;

	private Vector3 pos ;

	public Sprite splash;

	/// <summary>
	/// Static, so every WoundClear shares one counter. Each instance's Start resets it to 0, so it
	/// counts hits since the last instance started.
	/// </summary>
	public static int count ;



	void Start () 
	{
		count = 0;
		pos = gameObject.transform.position;
	
	}

	void Update () 
	{
		if(fading == true)
		{
			Color	color = gameObject.GetComponent<Renderer>().material.color;
			// Drops 0.01 per frame, so a fully opaque wound is gone after 100 frames, whatever the
			// frame rate; the alpha keeps falling below 0.
			color.a-=0.01f;
			gameObject.GetComponent<Renderer>().material.color = color;
		}


	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Cream")
		{

			GetComponent<AudioSource>().Play();
			GetComponent<SpriteRenderer>().sprite = splash;
			GetComponent<Collider2D>().enabled = false;

		   if ((gameObject.GetComponent<Collider2D>()).enabled == false)
		   {
				fading = true;
				count ++ ;
				print(count);
		   }

		}

	}

}
