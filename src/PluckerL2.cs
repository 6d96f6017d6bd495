/*
 * A draggable plucker tool. Pressing it enables its second collider, shows the arrows for duration
 * seconds and makes it follow the pointer. Releasing disables that collider and hides the arrows,
 * and if the TrayL2 count on "tray 1" is 4 or more, it makes the character HAPPY. Once that count
 * is reached and the tool is not held, Update disables the four insect colliders and its own, and
 * slides the tool right. The towel appears after 0.4 seconds, and "tray 1" and this object are
 * destroyed after one second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PluckerL2 : MonoBehaviour {



    /// <summary>
    /// Rest position the tool returns to at 15 units per second when released.
    /// </summary>
    private Vector3 scenePos = new Vector3(-2.39f, 2.58f, 0);
    /// <summary>
    /// Subtracted from the current position to give a target 10 units to the right, so the leaving
    /// tool keeps moving right.
    /// </summary>
    private Vector3 finalPos = new Vector3(-10, 0, 0);

    private bool drag;

    public GameObject towel;
    public GameObject FaceExpressionObject;

    public List<GameObject> arrows;
    public float duration;
    Collider2D[] colls;
    /// <summary>
    /// The second Collider2D from GetComponents in Start, so at least two must be on the object. It
    /// is on only while the tool is held.
    /// </summary>
    Collider2D col;
    Coroutine m_coroutine;
    void OnMouseDown()
    {
        GetComponent<AudioSource>().playOnAwake = true;
        // The sound is off while the tool is held, and Update's drag branch keeps it off.
        GetComponent<AudioSource>().enabled = false;
        col.enabled = true;
        if (m_coroutine != null)
        {
            StopCoroutine(m_coroutine);
        }
        m_coroutine = StartCoroutine(ArrowSequence());
        drag = true;
    }
    void OnMouseUp()
    {
        col.enabled = false;
        foreach (GameObject arw in arrows)
        {
            arw.SetActive(false);
        }
        drag = false;
        // Needs an object named "tray 1" with a TrayL2 component; Update looks it up every frame
        // too.
        if (!drag && GameObject.Find("tray 1").GetComponent<TrayL2>().count >= 4)
        {
            FaceExpressionObject.GetComponent<CharacterExpressions>().ChangeExpression(CharacterExpressions.EXPRESSION.HAPPY, false);
        }
    }

	// Use this for initialization
	void Start () {
        colls = GetComponents<Collider2D>();
        // GetComponents order decides which collider this is; index 1 fails if fewer than two
        // exist.
        col = colls[1];
        GetComponent<AudioSource>().Play();

	}
	
	// Update is called once per frame
	void Update () {
        if (!drag && GameObject.Find("tray 1").GetComponent<TrayL2>().count >= 4)
        {
            GameObject.Find("insect_").GetComponent<Collider2D>().enabled = false;
            GameObject.Find("insect_1").GetComponent<Collider2D>().enabled = false;
            GameObject.Find("insect_2").GetComponent<Collider2D>().enabled = false;
            GameObject.Find("insect_3").GetComponent<Collider2D>().enabled = false;
            GetComponent<AudioSource>().enabled = true;
            GetComponent<Collider2D>().enabled = false;
            transform.position = Vector3.MoveTowards(transform.position, transform.position - finalPos, Time.deltaTime * 15);
            GetComponent<AudioSource>().enabled = true;
            // Both coroutines start again on every frame this branch runs, until Wait destroys
            // this object.
            StartCoroutine(Wait1());
            StartCoroutine(Wait());
           
        }
        else if (drag)
        {
            GetComponent<AudioSource>().enabled = false;
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The tool sits 0.2 left of and 0.5 above the pointer, with z set to 0.
            transform.position = new Vector2(pos.x - 0.2f, pos.y+0.5f);

           
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, scenePos, Time.deltaTime * 15);
           
        }
	}

	IEnumerator Wait1()
    {
        yield return new WaitForSeconds(0.4f);
        towel.SetActive(true);
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1f);
        Destroy(GameObject.Find("tray 1"));
        Destroy(gameObject);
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
