/*
 * Slides this object toward pos, the origin, at 10 units per second; a click shows towel, hides
 * "dialogue_bg" and destroys this object.
 */
using UnityEngine;

public class StoryRemover : MonoBehaviour {
	public GameObject towel;
	private Vector3 pos = Vector3.zero;
	
	void Update () {
		transform.position = Vector3.MoveTowards(this.transform.position, pos,Time.deltaTime*10);
	}
	
	void OnMouseDown()
	{
		towel.SetActive(true);
		GameObject.Find("dialogue_bg").SetActive(false);
		Destroy(this.gameObject);
	}
}
