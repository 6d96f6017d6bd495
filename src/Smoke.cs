/*
 * Turns a tapped bee into fading smoke. A tap plays the sound, increments the static count1 shared
 * by all instances and marks the bee as killed. Update then disables its collider, animator and
 * FlyScript, swaps in the sprite of "bee_die_smoke" and lowers alpha by 0.01 per frame, which
 * takes about 100 frames to go from 1 to 0.
 */
using UnityEngine;

public class Smoke : MonoBehaviour {
	public static int count1;
	bool killed;
	// Use this for initialization
	void Start () {
		
		count1 = 0;
		AddMap.flaginterstitial=true;


	}
	
	// Update is called once per frame
	void Update () {

				if(killed)
				{
			GetComponent<Collider2D>().enabled=false;
			GetComponent<Animator>().enabled=false;
			GetComponent<FlyScript>().enabled=false;
						gameObject.GetComponent<SpriteRenderer> ().sprite = 
						GameObject.Find ("bee_die_smoke").GetComponent<SpriteRenderer> ().sprite;
						float alpha = GetComponent<Renderer>().material.color.a;
						alpha -= 0.01f;
						GetComponent<Renderer>().material.color =new Color(1f,1f,1f,alpha);
				}
			
	}

	void OnMouseDown()
	{
		GetComponent<AudioSource>().Play();
		count1++;


				killed=true;
		Debug.Log(count1);
			
	}



}
