/*
 * Only a collider tagged "opner" starts this nut: it plays a sound and animates for 1.5 seconds,
 * then stops the animation and disables its own collider so it cannot be triggered again.
 */
using UnityEngine;
using System.Collections;

public class NutTightScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "opner" && other.tag != "Tyre")
        {
            GetComponent<AudioSource>().Play();
            GetComponent<Animator>().enabled = true;
            StartCoroutine(Nut());
        }
    }

    IEnumerator Nut()
    {
        yield return new WaitForSeconds(1.5f);
        GetComponent<Animator>().enabled = false;
        GetComponent<Collider2D>().enabled = false;
    }

    
}
