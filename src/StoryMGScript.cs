/*
 * Slides this object toward (0, -0.1, 0) at 10 units per second; a click hides "dialogue_bg",
 * shows twl and destroys this object.
 */
using UnityEngine;

public class StoryMGScript : MonoBehaviour {
	public GameObject twl;

	void Start () {
		
	}
	
	void Update () {
		transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(0f,-0.1f,0f),Time.deltaTime*10);
	}
	
	void OnMouseDown()
	{
		GameObject.Find("dialogue_bg").SetActive(false);
		twl.SetActive(true);
		Destroy(this.gameObject);
	}
}
