/*
 * A nut that reacts to any trigger contact by playing its sound, adding one to the shared
 * NuttScript.tyreCount and starting its animation. Two seconds later it falls free, hides "tyre
 * puncture_ambulance 1" if found and shows tyerLow1.
 */
using UnityEngine;
using System.Collections;

public class NutScript1 : MonoBehaviour {

    private Rigidbody2D rb;

    public GameObject tyerLow1;

    void OnTriggerEnter2D(Collider2D other)
    {
        GetComponent<AudioSource>().Play();
        NuttScript.tyreCount++;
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
        rb = GetComponent<Rigidbody2D>();
        rb.isKinematic = false;
        // Disabling the collider ends further trigger entries on this nut, so tyreCount stops
        // growing from it after the drop.
        GetComponent<Collider2D>().enabled = false;
        GameObject tyreobj = GameObject.Find("tyre puncture_ambulance 1");
        if(tyreobj != null)
        {
            tyreobj.SetActive(false);
        }
        tyerLow1.SetActive(true);    
    }
}
