/*
 * Freezes game time by setting Time.timeScale to 0 on any trigger entry.
 */
using UnityEngine;

public class DeadBirdScript : MonoBehaviour
{
		
		void OnTriggerEnter2D ()
		{
				Time.timeScale = 0;
		} 
}
