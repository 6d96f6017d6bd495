/*
 * Sends the player to the Main scene through a black fade when pressed, and re-enables its Button
 * half a second after the object starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapToHome : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(Wait());
    }
    public void Home()
    {
        RateManager.flagshowdialogue = true;
        System.GC.Collect();
        // Turning the Button off stops repeat presses while the fade runs.
        GetComponent<Button>().enabled = false;
		GetComponent<AudioSource>().Play();
        AutoFade.LoadLevel("Main", 0.7f, 0.5f, Color.black);
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.5f);
        GetComponent<Button>().enabled = true;
    }
}
