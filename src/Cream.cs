/*
 * Lets the player drag a cream tube over objects tagged "Wnd", whose colliders are on only while
 * the mouse is held. Update destroys any wound whose material alpha has reached 0.1 or less. Once
 * WoundClear.count is 7 and the mouse is up, the tube disables its collider, slides away, enables
 * SpoonScript on "spoon-filled" and destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;	

public class Cream : MonoBehaviour {


	private Vector3 pos = new Vector3(-2.47f, 2.58f, 0f);
	private Vector3 posOut = new Vector3(-10, 0, 0);
	
	public Sprite creamOpen;
	public Sprite creamClose;
	
	private GameObject[] wounds;
	public GameObject FaceExpressionObject;

	private bool drag;

	public List<GameObject> arrows;

	public float duration;
	
	
	private Coroutine m_coroutine;


	// Use this for initialization
	void Start () {
			GetComponent<AudioSource>().Play();
	}
	
	// Update is called once per frame
	void Update () {
		wounds = GameObject.FindGameObjectsWithTag ("Wnd");
		foreach(GameObject wnd in wounds) {
			if(wnd.GetComponent<Renderer>().material.color.a <= 0.1f)
			{
				Destroy(wnd);
			}
		}


		if (drag) {
			Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			gameObject.transform.position = new Vector2 (point.x, point.y);
		}
		
		else if (drag == false && WoundClear.count == 7)
		{
			GetComponent<Collider2D>().enabled = false;
			// Started again on every frame while the count stays at 7, until this object is
			// destroyed.
			StartCoroutine(CreamControl());
		}
		
		else{
			transform.position = Vector3.MoveTowards(transform.position,pos, Time.deltaTime * 15);
		}
	}
	
	void OnMouseDown()
	{

		// Because playOnAwake is set, re-enabling the source in CreamControl plays it again.
		GetComponent<AudioSource>().playOnAwake = true;
		GetComponent<AudioSource>().enabled = false;

		wounds = GameObject.FindGameObjectsWithTag ("Wnd");
		foreach(GameObject wnd in wounds)
		{
			wnd.GetComponent<Collider2D>().enabled = true;
		}

		// Stopping the earlier hint timer keeps it from hiding the arrows of a new press too
		// early.
		if (m_coroutine != null)
		{
			StopCoroutine(m_coroutine);
		}
		
		m_coroutine = StartCoroutine(ArrowSequence());
		drag = true;
		
		GetComponent<SpriteRenderer>().sprite = creamOpen;
	}
	
	void OnMouseUp()
	{

		wounds = GameObject.FindGameObjectsWithTag ("Wnd");
		foreach (GameObject wnd in wounds) {
			wnd.GetComponent<Collider2D>().enabled = false;
		}

		foreach(GameObject arrow in arrows)
			arrow.SetActive(false);
		

		drag = false;
		GetComponent<SpriteRenderer>().sprite = creamClose;
	}
	
	IEnumerator CreamControl()
	{
		// posOut is (-10, 0, 0), so each call steps Time.deltaTime*15 toward a point 10 units to
		// the right.
		gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,gameObject.transform.position-posOut, Time.deltaTime * 15);
		GetComponent<AudioSource>().enabled = true;
		yield return new WaitForSeconds(0.4f);
		GameObject.Find ("spoon-filled").GetComponent<SpoonScript>().enabled = true;
		yield return new WaitForSeconds(1f);
		// Destroy takes effect at the end of the frame, so the count reset on the next line still
		// runs.
		Destroy(gameObject);
		WoundClear.count = 0;
	}
	
	IEnumerator ArrowSequence()
	{
		foreach(GameObject arrow in arrows)
			arrow.SetActive(true);
		yield return new WaitForSeconds(duration);
		foreach(GameObject arrow in arrows)
			arrow.SetActive(false);
	}
}
