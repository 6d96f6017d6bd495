/*
 * Lets the player drag a cotton piece by mouse; hFront's fill is only read here, never written.
 * Pressing swaps the looping sound for the drag sound and shows the arrow hints for duration
 * seconds. Update pins the object to the cursor while held and glides it back to scenePos
 * otherwise. With the bar full and the mouse up, the cotton slides away, the face turns HAPPY and
 * the tray is called in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;	
using UnityEngine.UI;



public class CottonManager4 : MonoBehaviour {

	public GameObject hBack; 
	private bool drag;
	private Vector3 finalPos = new Vector3(-10,0,00);
	private Vector3 scenePos = new Vector3(-2.17f, 2.57f, 0f);
	public Image hFront;
	public List<GameObject> arrows;

	private AudioSource[] sounds;
	private AudioSource sound1;
	private AudioSource sound2;

	public float duration;
	private Coroutine m_coroutine;
	public GameObject FaceExpressionObject;
	public GameObject trayObject;

	void OnMouseDown()
	{
		// Disabling stops the loop; because playOnAwake is set, re-enabling it in CottonOut plays
		// it again.
		sound1.playOnAwake = true;
		sound1.enabled = false;
		sound2.Play();


		if (m_coroutine != null)
		{
			StopCoroutine(m_coroutine);
		}

		m_coroutine = StartCoroutine(ArrowSequence());

		drag = true;
	}


	void OnMouseUp()
	{
		sound2.Stop();

		foreach(GameObject arrow in arrows)
			arrow.SetActive(false);
		
		drag = false;

		if (drag == false && hFront.fillAmount >= 1) {
			FaceExpressionObject.GetComponent<CharacterExpressions>().ChangeExpression(CharacterExpressions.EXPRESSION.HAPPY, false);
			trayObject.SetActive (true);
			trayObject.SendMessage ("TrayMovesIn");
		}
	}

	// Use this for initialization
	void Start () {
		sounds = GetComponents<AudioSource>();

		// Needs at least two AudioSources on this object: index 0 loops, and index 1 plays while
		// dragging.
		sound1 = sounds[0];
		sound2 = sounds[1];
		sound1.Play();

	}

	// Update is called once per frame
	void Update () {
		if(drag == false && hFront.fillAmount == 1)
		{
			Destroy(hBack);
			// Started again on every frame that the bar stays full and the mouse is up.
			StartCoroutine(CottonOut());	
		}
		
		else if(drag == true)
		{
			if (hBack != null)
			{
				hBack.SetActive(true);
			}
			Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			this.transform.position = new Vector2(point.x,point.y);
		}
		
		else 
		{
			hBack.SetActive(false);
			transform.position = Vector3.MoveTowards(transform.position,scenePos, Time.deltaTime * 15);
		}


	}
	
	IEnumerator CottonOut()
	{
		yield return new WaitForSeconds(0.1f);
		// finalPos is (-10, 0, 0), so the target lies 10 units to the right; each call moves
		// Time.deltaTime*15, about 0.25 at 60 fps.
		transform.position = Vector3.MoveTowards(transform.position,transform.position-finalPos, Time.deltaTime * 15);
		sound1.enabled = true;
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
