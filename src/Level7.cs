/*
 * One script is placed on several objects, and each object's name decides its role. Dropping the
 * hammer on "bucketrect" swaps in the bucket-hammer object and sets flagbucket. Clicking
 * "hammerbucket" while that flag is set starts its Animator. ShowBucketDamage turns that Animator
 * off again and moves the bucket through its damage sprites. A football dropped into "emptybox"
 * loads the toys minigame scene, and a bandage dropped on "bodycut" starts its animation and opens
 * the bandage scroll.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Level7 : MonoBehaviour {
	public List<Sprite> bucketList;
	int hammertapcount=0;
	public GameObject buckethammer;
	public GameObject hammer;
	public GameObject brush;
	public GameObject heartparticle;
	/// <summary>
	/// flagbucket is static, so every instance shares it. It is set when the hammer is dropped on
	/// the bucket and cleared after the third hit, and it gates the hammerbucket clicks.
	/// </summary>
	public static bool flagbucket=false;
	public GameObject bandigescrollmanager;
	public GameObject bandigescroll;
	public static int bandichcount;

	// Use this for initialization
	void Start () {
		Camera.main.aspect = 0.66666666666666666666666666666667f;
		AddMap.flaginterstitial = true;
	}



	void OnTriggerEnter2D (Collider2D col) {
		if (gameObject.name == "bucketrect" && col.gameObject.name == "hammer") {
			// The hammer's collider is destroyed and the bucket's is turned off, so this drop can
			// only trigger once.
			Destroy (col.gameObject.GetComponent<BoxCollider2D> ());
			GetComponent<BoxCollider2D> ().enabled = false;


			col.transform.position = new Vector2 (-1.2f, -0.48f);
			flagbucket = true;
			hammer.SetActive (false);
			buckethammer.SetActive (true);
		}

		if (gameObject.name == "emptybox" && col.gameObject.name == "football") {
			
			// The football's dragging and the box's edge collider are turned off before the scene
			// fade starts, so the drop can't fire a second time.
			Destroy (col.gameObject.GetComponent<DragScript>());
			GetComponent<EdgeCollider2D> ().enabled = false;
			AutoFade.LoadLevel("toysminigame",1,1,Color.black);
		}
		if (gameObject.name == "bodycut" && col.gameObject.name == "bandich") {
			// isdragging is cleared before the bandage is moved and hidden, so the drag stops
			// taking pointer input.
			col.GetComponent<DragScript> ().isdragging = false;
			col.transform.position = new Vector2 (2f, -0.89f);
			col.gameObject.SetActive (false);
			GetComponent<AudioSource> ().Play ();
			Destroy (GetComponent<BoxCollider2D> ());
			GetComponent<SpriteRenderer> ().enabled = false;
			GameObject bandich = transform.Find ("bandich").gameObject;
			bandich.GetComponent<Animator> ().enabled = true;
			// The child bandage being animated is handed to the ScrollManager as ObjSelected
			// before the scroll is made visible.
			bandigescrollmanager.GetComponent<ScrollManager>().ObjSelected=bandich;
			bandichcount++;
			bandigescroll.SetActive (true);
			// Setting alpha to 0 hides the arrow while its renderer stays enabled.
			transform.Find ("arrow").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
		}





	}
	void OnMouseDown(){
		string objectName = this.gameObject.name;
		switch (objectName) {
		case "hammerbucket":
			if (flagbucket) {
				GetComponent<Animator> ().enabled = true;
			}
			break;
		}
	}

	/// <summary>
	/// Each call stops the Animator, so each click plays one hit. Trace: a count of 0 shows
	/// bucketList[0], a count of 1 shows bucketList[1], and a count of 2 changes no sprite but
	/// reaches 3. At 3, hearts spawn at (0, 2), the bucket is hidden, the hammer returns and slides
	/// 7 units right over 1 second, and the brush is shown.
	/// </summary>
	void ShowBucketDamage(){
		GameObject.Find ("hammersound").GetComponent<AudioSource> ().Play ();
		GetComponent<Animator> ().enabled = false;
		if (hammertapcount < 2) {
			GameObject.Find ("character").transform.Find ("bucket").GetComponent<SpriteRenderer> ().sprite = bucketList [hammertapcount];
		}
		hammertapcount++;
		if (hammertapcount >= 3) {
			Instantiate (heartparticle, new Vector2 (0, 2), Quaternion.identity);

			hammertapcount = 0;
			GameObject.Find ("character").transform.Find ("bucket").GetComponent<SpriteRenderer> ().enabled = false;
			hammer.SetActive (true);
			buckethammer.SetActive (false);
			hammer.AddComponent<CCMoveTo>().create(new Vector3(transform.position.x+7f,transform.position.y,0),1,true);
			flagbucket = false;
			brush.SetActive (true);
		}
	}
}
