/*
 * Each Wait run pauses one second, then moves sceneOut one step toward x -8.66. After another
 * second it shows the home button and the plaster, destroys the listed scene objects and destroys
 * itself. Update starts a new run every frame until that happens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SmanageScript : MonoBehaviour {
	public GameObject plaster;
	public GameObject sceneOut;
	public List<GameObject> scene;
	public GameObject homeButton;
	private Vector3 scencePosOut = new Vector3(-8.66f, 0.0f, 0.0f);

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		StartCoroutine(Wait());
	}
	private IEnumerator Wait(){
		yield return new WaitForSeconds(1.0f);
		sceneOut.transform.position = Vector3.MoveTowards(sceneOut.transform.position, scencePosOut, Time.deltaTime*10);
		yield return new WaitForSeconds(1.0f);
		homeButton.SetActive(true);
		foreach(GameObject s in scene){
			Destroy(s);
		}
		plaster.SetActive(true);
		Destroy(gameObject);


	}
}
