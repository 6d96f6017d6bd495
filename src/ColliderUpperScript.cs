/*
 * When a Player-tagged collider enters this trigger, applies a zero force to its Rigidbody2D.
 */
using UnityEngine;

public class ColliderUpperScript : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			other.GetComponent<Rigidbody2D>().AddForce(Vector3.zero);
		}
	}
}
