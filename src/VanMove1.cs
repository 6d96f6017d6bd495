/*
 * Each frame moves this object straight toward a fixed point at one world unit per second;
 * MoveTowards stops exactly on the point without overshooting.
 */
using UnityEngine;

public class VanMove1 : MonoBehaviour {
	
	
	
	private void Update()
	{
		
		transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime);
	}
	
	
	private Vector3 pos = new Vector3 (0.82f, -3.28f, 0f);
}
