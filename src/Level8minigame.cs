/*
 * One script runs on the obstacles, the ball and "ballboundary", and each object's name selects
 * its behaviour. Pressing an obstacle lets it follow the pointer and turns off the colliders of
 * the other unfinished items until it is released. Releasing an obstacle clear of the ball counts
 * as one removal, and seven removals make the ball's collider a trigger. An obstacle that leaves
 * the boundary is greyed out and stripped of this script and its collider, and seven such exits
 * start the ball's Animator. Clicking the ball once both conditions hold loads the back scene.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class Level8minigame : MonoBehaviour {
	/// <summary>
	/// Static and shared by every obstacle: count for those that left the boundary, removedCount
	/// for those released clear of the ball; each resets at 7 and at the scene's start.
	/// </summary>
	static int count=0;
	static int removedCount=0;
	/// <summary>
	/// removed belongs to each instance, so each obstacle adds to removedCount at most once.
	/// </summary>
	bool removed;
	public List<GameObject> DraggableitmList;
	public bool isdragging;

	public GameObject ball;

	// Use this for initialization
	void Start () {
		Camera.main.aspect = 0.66666666666666666666666666666667f;
		count = removedCount = 0;

	}

	void OnMouseUp(){
		isdragging = false;
		foreach (GameObject obj in DraggableitmList) {
			// A grey colour marks finished items. Every other item gets its collider back on
			// release.
			if (obj.GetComponent<SpriteRenderer> ().color != Color.gray) {
				obj.GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
		if (gameObject.name != "ball") {
			// Releasing an obstacle clear of the ball counts as a removal, once per obstacle.
			if (!removed && !ball.GetComponent<BoxCollider2D> ().bounds.Intersects (this.GetComponent<BoxCollider2D> ().bounds)) {
				removed = true;
				itemRemoved ();
			}
		}
	}


	void OnMouseDrag(){

		if (isdragging && gameObject.name != "ball" ) {
			Vector3 worldPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// x and y follow the pointer's world position, while z is always set to 10.
			Vector3 newPosition = new Vector3 (worldPosition.x, worldPosition.y, 10);
			transform.position = newPosition;
		}
	}

	void OnMouseDown(){
		
		// The ball reacts only after its Animator has been started by the exits and its collider
		// has been made a trigger by the removals.
		if (gameObject.name == "ball" && gameObject.GetComponent<Animator> ().enabled == true) {
			if (gameObject.GetComponent<BoxCollider2D> ().isTrigger) {
				print ("ball was clicked....");
				GetComponent<AudioSource> ().Play ();
				GetComponent<BoxCollider2D> ().enabled = false;

				changeScene ();
			}
		}
		if (this.gameObject.name != "ballboundary") {
			isdragging = true;
			GetComponent<AudioSource> ().Play ();
			// The held item is drawn at sorting order 10 so it appears above the others.
			GetComponent<SpriteRenderer> ().sortingOrder = 10;
		}
		foreach (GameObject obj in DraggableitmList) {
			// Only the pressed item keeps its collider. The other unfinished items lose theirs
			// until OnMouseUp, so the drag doesn't hit them.
			if (obj.name == this.gameObject.name && obj.GetComponent<SpriteRenderer> ().color != Color.gray) {
				obj.GetComponent<BoxCollider2D> ().enabled = true;
			} else if (obj.GetComponent<SpriteRenderer> ().color != Color.gray) {
				obj.GetComponent<BoxCollider2D> ().enabled = false;
			}
		}
	}


	void changeScene(){
		print ("changeScene");
		Application.LoadLevel ("Level8backscene");
	}
	void OnTriggerExit2D (Collider2D col) {
		if (gameObject.name == "ballboundary") {
			// Removing this script from the leaving obstacle stops it from being dragged or
			// counted again, and grey then marks it as finished.
			Destroy (col.GetComponent<Level8minigame> ());
			Destroy (col.GetComponent<BoxCollider2D> ());
			col.GetComponent<SpriteRenderer> ().color = Color.gray;
			count++; 
			foreach (GameObject obj in DraggableitmList) {
				if (obj.GetComponent<SpriteRenderer> ().color != Color.gray) {
					obj.GetComponent<BoxCollider2D> ().enabled = true;
				}
				if (count >= 7) {
					count = 0;
					ball.GetComponent<Animator> ().enabled = true;
				}
				print (count);
			

				// Only the obstacle named "6" has its Animator stopped when it leaves.
				if (col.gameObject.name == "6") {
					col.GetComponent<Animator> ().enabled = false;
					
				}
			}
		}
	}
	void itemRemoved(){
		removedCount++; 
		print (removedCount);
		
		foreach (GameObject obj in DraggableitmList) {
			if (obj.GetComponent<SpriteRenderer>().color!=Color.gray) {
				obj.GetComponent<BoxCollider2D>().enabled = true;
			}
			if (removedCount >= 7) {
				removedCount = 0;
				ball.GetComponent<BoxCollider2D> ().isTrigger = true;

			}
		}
	}
	/// <summary>
	/// Discolliders(true) turns off every active BoxCollider2D found in the scene, and false turns
	/// them all on. Afterwards this object's collider and the boundary's collider are turned back
	/// on, and the ball's Animator is stopped.
	/// </summary>
	void Discolliders(bool enable){
		BoxCollider2D[] colliders = FindObjectsOfType(typeof(BoxCollider2D)) as BoxCollider2D[];
		foreach (BoxCollider2D c in colliders) {
			c.enabled = !enable;         
		}      
		GetComponent<BoxCollider2D> ().enabled = true;
		if (GetComponent<SpriteRenderer> () != null) {
			GetComponent<SpriteRenderer> ().sortingOrder = 10;
		}
		GameObject.Find ("ballboundary").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject ball = GameObject.Find ("obstacles").transform.Find ("ball").gameObject;
		ball.GetComponent<Animator>().enabled=false;	

	}

}
