/*
 * Any trigger contact plays this nut's sound and starts its animation. Two seconds later it
 * disables its collider, lets its rigidbody fall, hides "tyre puncture_ambulance" if present and
 * shows tyerLow.
 */
using UnityEngine;
using System.Collections;

public class NuttScript : MonoBehaviour {

    public GameObject tyerLow;

    /// <summary>
    /// Static, so one value is shared by every instance. NutScript1 increments it, and nothing here
    /// resets it.
    /// </summary>
    public static int tyreCount;

    private Rigidbody2D rb;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        GetComponent<AudioSource>().Play();
        GetComponent<Animator>().enabled = true;
        StartCoroutine(NuttsOpen());

    }

    void OnTriggerExit2D()
    {
        GetComponent<AudioSource>().Stop();
    }

    IEnumerator NuttsOpen()
    {
        yield return new WaitForSeconds(2f);
        GetComponent<Collider2D>().enabled = false;
        rb = GetComponent<Rigidbody2D>();
        rb.isKinematic = false;
        GameObject tyreobj = GameObject.Find("tyre puncture_ambulance");
        if(tyreobj != null)
        {
            tyreobj.SetActive(false);
        }
        tyerLow.SetActive(true);       

    }
}
