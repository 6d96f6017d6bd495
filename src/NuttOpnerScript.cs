/*
 * A draggable opener tool. Pressing it shows the guide arrows for duration seconds and makes it
 * follow the pointer, and releasing hides the arrows and lets it glide back to its rest position.
 * Once both tyres sit at posOut1 and the tool is not held, it enables soundM and slides right off
 * screen, one step each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NuttOpnerScript : MonoBehaviour {

    public GameObject tyre1;
    public GameObject tyre2;
    public GameObject soundM;

    /// <summary>
    /// Rest position the tool returns to at 10 units per second when released.
    /// </summary>
    private Vector3 pos = new Vector3(-2.3f, 2.8f, 0);
    /// <summary>
    /// Subtracting this from the current position adds 10 to x, so the MoveTowards target is always
    /// 10 units to the right and the tool keeps heading right.
    /// </summary>
    private Vector3 posOut = new Vector3(-10, 0, 0);
    /// <summary>
    /// Both tyres must reach this point; Vector3 equality in Unity allows only a very small
    /// difference.
    /// </summary>
    private Vector3 posOut1 = new Vector3(4.5f, -1.69f, 0);
    private bool drag;


    public List<GameObject> arrows;
    public float duration;
    private Coroutine m_coroutine;

    void OnMouseDown()
    {
        // Stopping the earlier run keeps its timer from hiding the arrows early after a quick
        // re-press.
        if (m_coroutine != null)
        {
            StopCoroutine(m_coroutine);
        }
        m_coroutine = StartCoroutine(ArrowSequence());
        drag = true;
    }

    void OnMouseUp()
    {
        foreach (GameObject arw in arrows)
        {
            arw.SetActive(false);
        }
        drag = false;
    }

	// Use this for initialization
	void Start () {
        GetComponent<AudioSource>().Play();
    }
	
	// Update is called once per frame
	void Update () {
        if (!drag && tyre1.transform.position == posOut1 && tyre2.transform.position == posOut1)
        {
            soundM.SetActive(true);
            transform.position = Vector3.MoveTowards(transform.position, transform.position - posOut, Time.deltaTime * 15);
            StartCoroutine(OpenerOut());

        }
        else if (drag)
        {

            Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The tool sits 0.4 to the right of the pointer, and z becomes 0 because a Vector2 is
            // assigned.
            transform.position = new Vector2(point.x+0.4f, point.y);
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime*10);
        }
		
	}
    IEnumerator OpenerOut()
    {
        yield return new WaitForSeconds(1f); 
    }

    IEnumerator ArrowSequence()
    {
        foreach (GameObject g in arrows)
        {
            g.SetActive(true);
        }
        yield return new WaitForSeconds(duration);

        foreach (GameObject g in arrows)
        {
            g.SetActive(false);
        }
    }

}
