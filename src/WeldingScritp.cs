/*
 * Runs a welding step. Pressing the tool starts its animation, sound and a timed arrow hint, and
 * Update makes it follow the mouse; touching a scratch while held hides that scratch. On release
 * the tool resets. Once all three scratches are transparent, it slides off, saves the level flag,
 * clears the repair props half a second later and shows the level-complete dialog. Until then,
 * Update pulls the tool back to its rest point between presses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WeldingScritp : MonoBehaviour
{
	/// <summary>
	/// Rest point the tool glides back to between drags.
	/// </summary>
	private Vector3 pos = new Vector3 (-1.77f, 2.8f, 0f);
	private Vector3 posOut = new Vector3 (-10f, 0f, 0f);
	
	public GameObject levelcompletedialogobj;
	private int getPef;
	public GameObject scratch1;
	public GameObject scratch2;
	public GameObject scratch3;
	public GameObject part;
	public GameObject sound;
	public GameObject tyre;
	public GameObject tyre1;
	/// <summary>
	/// Start takes the first two AudioSource components in order: audio1 plays on start, and audio2
	/// plays only while the tool is held.
	/// </summary>
	AudioSource audio1, audio2;
	
	public GameObject soundM;
	public List<GameObject> arrows;
	public float duration;
	/// <summary>
	/// Handle to the running ArrowSequence, kept so a new press can stop it.
	/// </summary>
	Coroutine m_coroutine;
	public Sprite wTool;
	/// <summary>
	/// Set once the job is done. It stops the return pull in Update and blocks a second completion
	/// in OnMouseUp.
	/// </summary>
	bool flagwelding;
	bool drag;
	
	
	void OnMouseDown()
	{
		GetComponent<Animator>().enabled = true;
		
		// Stopping the earlier run means a quick re-press restarts the timer, instead of an older
		// run hiding the arrows early.
		if (m_coroutine != null)
		{
			StopCoroutine(m_coroutine);
		}
		m_coroutine = StartCoroutine(ArrowSequence());

		audio2.Play();
		
		drag = true;
		
		
		
		
	}
	
	void OnMouseUp()
	{
		GetComponent<Animator>().enabled = false;
		GetComponent<SpriteRenderer>().sprite = wTool;
		foreach(GameObject arrow in arrows)
		{
			arrow.SetActive(false);
		}
		audio2.Stop();
		drag = false;
		
		if (flagwelding == false && drag == false)
		{
			
			// All three scratches need alpha at or below 0; the trigger handler sets it to exactly
			// 0. The check runs only on release, so the step finishes when the mouse is let go.
			if (scratch1.GetComponent<Renderer>().material.color.a <= 0f)
			{
				if (scratch2.GetComponent<Renderer>().material.color.a <= 0f)
				{
					if (scratch3.GetComponent<Renderer>().material.color.a <= 0f)
					{
						soundM.SetActive (true);
						
						
						
						drag = false;
						
						// Adds a CCMoveTo aimed 8 units right of the current spot, with 0.5 as its
						// second argument. Setting flagwelding below keeps Update from pulling the
						// tool back to pos during the slide.
						gameObject.AddComponent<CCMoveTo>().create(new Vector3(transform.position.x + 8f, transform.position.y, 0f), .5f, false);
						PlayerPrefs.SetInt("SavedLeve15",1);
						
						
						
						// Runs 0.5 s later and clears the scratches and the props of earlier
						// steps, both by reference and by name.
						StartCoroutine(DestroyAll());
						flagwelding = true;
						// The finished tool takes no more presses while it slides out.
						GetComponent<Collider2D>().enabled = false;

						levelcompletedialogobj.SetActive(true);

					}
				}
				
			}
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		getPef= PlayerPrefs.GetInt("unlMini");
		// Needs at least two AudioSource components; with fewer, audios[1] throws.
		var audios = GetComponents<AudioSource>();
		audio1 = audios[0];
		audio2 = audios[1];
		audio1.Play();
		
		// Each named object must be present and active, or Find returns null and the line throws.
		GameObject.Find("petrol_place_closed").GetComponent<Collider2D>().enabled = false;
		GameObject.Find("scractch_1").GetComponent<Collider2D>().enabled = true;
		GameObject.Find("scractch_2").GetComponent<Collider2D>().enabled = true;
		GameObject.Find("scractch_3").GetComponent<Collider2D>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (drag)
		{
			Vector3 worldsPos;
			worldsPos = Camera.main.ScreenToWorldPoint(Input.mousePosition) ;
			// Offsets the tool from the pointer by (1.5, 0.5); the two-argument Vector3 sets z to
			// 0.
			transform.position = new Vector3(worldsPos.x+1.5f, worldsPos.y+0.5f) ;
			
		}
		else if (flagwelding == false)
		{
			
			// Moves at 20 units per second, so from 4 units away the tool is back at pos in 0.2 s.
			transform.position =  Vector3.MoveTowards(transform.position, pos, Time.deltaTime*20);
		}
		
	}
	
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// The held welder seals a scratch it touches; OnMouseUp counts the sealed ones.
		if (drag && (other.gameObject == scratch1 || other.gameObject == scratch2 || other.gameObject == scratch3))
		{
			other.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 0f);
			other.enabled = false;
		}
	}
	
	private IEnumerator DestroyAll()
	{
		yield return new WaitForSeconds(.5f);
		Destroy(scratch1);
		Destroy(scratch2);
		Destroy(scratch3);
		Destroy(sound);
		
		
		Destroy(GameObject.Find("nut_opener"));
		Destroy(GameObject.Find("nut"));
		Destroy(GameObject.Find("nut 1"));
		Destroy(GameObject.Find("nut"));
		Destroy(GameObject.Find("tyre puncture_ambulance 3"));
		Destroy(GameObject.Find("tyre puncture_ambulance 2"));
		
		Destroy(GameObject.Find("petrol_tool"));
		
		Destroy(GameObject.Find("nut_opener 1"));
		Destroy(GameObject.Find("new tyre_ambulance(Clone)(Clone)"));
		
		Destroy(tyre);
		Destroy(tyre1);
		Destroy(GameObject.Find("SoundObject 1"));
		Destroy(GameObject.Find("SoundObject 2"));
		Destroy(GameObject.Find("SoundObject 3"));
		// part is shown only after all the destroys above.
		part.SetActive(true);
		
	}
	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(2);
		Destroy(this.gameObject);
	}
	/// <summary>
	/// Shows every arrow for duration seconds, then hides them; OnMouseUp also hides them at once.
	/// </summary>
	private IEnumerator ArrowSequence()
	{
		foreach (GameObject arrow in arrows)
		{
			arrow.SetActive(true);
		}
		
		
		
		
		yield return new WaitForSeconds(duration);
		
		foreach (GameObject arrow in arrows)
		{
			
			arrow.SetActive(false);
		}
	}
}
