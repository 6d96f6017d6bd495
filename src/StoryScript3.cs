/*
 * Sets the main camera to a 2:3 aspect and slides this object toward the origin. A click enables
 * the StethoScopeScript on the stethoscope tool, hides "dialogue_bg" and destroys this object.
 */
using UnityEngine;

public class StoryScript3 : MonoBehaviour {
	void Start() {       
		Camera.main.aspect = 2f/3f; 
	}
	void Update () {
		transform.position = Vector3.MoveTowards(this.transform.position, Vector3.zero,Time.deltaTime*10);
	}
	
	void OnMouseDown()
	{
		GameObject.Find("Check Up_tool_stethoscope").GetComponent<StethoScopeScript>().enabled = true;
		GameObject.Find("dialogue_bg").SetActive(false);
		Destroy(this.gameObject);
	}
}
