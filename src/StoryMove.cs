/*
 * Slides this object toward the origin at 10 units per second. A click shows smoke, enables the
 * audio on "level 2_BG", activates every bee in the list, hides "dialogue_bg" and destroys this
 * object.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryMove : MonoBehaviour {
	public GameObject smoke;
	public List<GameObject> bees;

	void Update () {

		transform.position = Vector3.MoveTowards(this.transform.position, Vector3.zero,Time.deltaTime*10);
	}
	
	void OnMouseDown()
	{	
		smoke.SetActive(true);
		GameObject.Find("level 2_BG").GetComponent<AudioSource>().enabled = true;

		foreach(GameObject bee in bees){

			bee.SetActive(true);
		}
		GameObject.Find("dialogue_bg").SetActive(false);
		Destroy(this.gameObject);
	}
}
