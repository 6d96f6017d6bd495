using UnityEngine;

public class SoundScript : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D ()
	{
			// Sound plays only while something is inside this trigger and stops when it leaves.
			GetComponent<AudioSource>().Play();
	}
	void OnTriggerExit2D()
	{
		GetComponent<AudioSource>().Stop();

	}
}
