/*
 * Loops for as long as the coroutine runs: it shows dog and hides this Image for two seconds, then
 * shows the Image and hides dog for one second.
 */
using UnityEngine;
using System.Collections;

public class PlayButtonAnim : MonoBehaviour {
    public GameObject dog;
	// Use this for initialization
	void Start ()
    {
        StartCoroutine(Eyes());
	}
	IEnumerator Eyes()
	{
		while (true)
		{
            dog.SetActive(true);
			GetComponent<UnityEngine.UI.Image>().enabled = false;
			yield return new WaitForSeconds(2f);
			GetComponent<UnityEngine.UI.Image>().enabled = true;
            dog.SetActive(false);
			yield return new WaitForSeconds(1f);
		}
	}

}
