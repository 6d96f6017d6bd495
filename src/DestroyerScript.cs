/*
 * Destroys the GameObject of every collider entering this trigger, whatever its tag.
 */
using UnityEngine;

public class DestroyerScript : MonoBehaviour
{
		void OnTriggerEnter2D (Collider2D other)
		{
				Destroy (other.gameObject);
		}
}
