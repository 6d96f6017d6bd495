/*
 * Slides this object toward the origin at 10 units per second; a click hides "dialogue_bg", shows
 * tool and destroys this object.
 */
using UnityEngine;

public class Story5Move : MonoBehaviour {
	public GameObject tool;
	
	void Start () {
		
	}
	
	void Update () {
		transform.position = Vector3.MoveTowards(this.transform.position, Vector3.zero,Time.deltaTime*10);
	}
	
	void OnMouseDown()
	{
		GameObject.Find("dialogue_bg").SetActive(false);
		tool.SetActive(true);
		Destroy(this.gameObject);
	}
}
