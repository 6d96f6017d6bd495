/*
 * When a Player-tagged collider enters this trigger, spawns the explosion at its pose, shows the
 * dead sprite and stops the player's animation and control.
 */
using UnityEngine;

public class cllide : MonoBehaviour
{
	public GameObject abc;
	public Sprite dead;
	public Transform explosion; //fire spash
	
	void Start () 
	{
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
        
			if (explosion)
			{
				GameObject effect=((Transform)Instantiate(explosion,other.transform.position,other.transform.rotation)).gameObject;
				Destroy (effect,2);
			}

			other.GetComponent<Animator>().enabled = false;
			other.GetComponent<SpriteRenderer>().sprite = dead;
			other.GetComponent<BridControlScript>().enabled = false;
			// Turning off isTrigger makes the player collide solidly instead of passing through.
			other.GetComponent<Collider2D>().isTrigger = false;
		}
			
		
	}
}
