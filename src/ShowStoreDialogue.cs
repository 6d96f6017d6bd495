/*
 * Shrinks this object to 0.8 scale while it is pressed and restores full size on release.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShowStoreDialogue : MonoBehaviour {
	public GameObject diglogue;
	
	
	void OnMouseDown() {


		transform.localScale=new Vector2(0.8f,0.8f);


	}
	void OnMouseUp()
	{
		transform.localScale=Vector2.one;
	}
}
