/*
 * A draggable fuel nozzle. Pressing it shows hBAck, opens the tank sprite and makes the nozzle
 * follow the pointer, and releasing closes the sprite again. Each frame Update picks one movement
 * in priority order: go home after touching the background, leave the screen once front is full,
 * follow the pointer, or glide back to posIn. Leaving also disables the tank and background
 * colliders and enables soundM, and after 0.4 seconds it enables WeldingScritp on "welder_tool".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PetrolHandle : MonoBehaviour {

    /// <summary>
    /// Home position the nozzle drifts back to at 10 units per second.
    /// </summary>
    private Vector3 posIn = new Vector3(0.5f, -5.93f, 0);
    /// <summary>
    /// Subtracted from the current position to give a target 10 units to the right, so the leaving
    /// nozzle keeps moving right at 20 units per second.
    /// </summary>
    private Vector3 posOut = new Vector3(-10, 0, 0);
    public Sprite open2;
    public Sprite holeClose;
    public Image front;
    private bool drag;

    /// <summary>
    /// Set by contact with a BG-tagged collider. While true it overrides dragging and sends the
    /// nozzle home.
    /// </summary>
    private bool touchedBG;

    public GameObject soundM;
    public GameObject hBAck;

   

    void OnMouseDown()
    {
        hBAck.SetActive(true);
        GameObject.Find("petrol_place_closed").GetComponent<SpriteRenderer>().sprite = open2;
        drag = true;
    }

    void OnMouseUp()
    {
        hBAck.SetActive(false);
        GameObject.Find("petrol_place_closed").GetComponent<SpriteRenderer>().sprite = holeClose;
        drag = false;
        // Clearing touchedBG on release lets the normal full, drag and return checks run again.
        touchedBG = false;
    }

	// Use this for initialization
	void Start () {
        // Both colliders are enabled at start and disabled once the tank is full, so the BG and
        // tank triggers work only until then.
        GameObject.Find("background").GetComponent<Collider2D>().enabled = true;
        GetComponent<AudioSource>().Play();
        GameObject.Find("petrol_place_closed").GetComponent<Collider2D>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
        if(touchedBG)
        {
            transform.position = Vector3.MoveTowards(transform.position, posIn, Time.deltaTime * 10);
        }

        else if (!drag && front.fillAmount >= 1)
        {
            transform.position = Vector3.MoveTowards(transform.position, transform.position - posOut, Time.deltaTime * 20);
            GameObject.Find("petrol_place_closed").GetComponent<Collider2D>().enabled = false;
            soundM.SetActive(true);
            GameObject.Find("background").GetComponent<Collider2D>().enabled = false;
            // Starts again on every frame this branch runs, so several Welding coroutines can be
            // pending, and each enables the same component.
            StartCoroutine(Welding());
        }
        else if (drag)
        {

            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector2(pos.x - 1f, pos.y - 2f);
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, posIn, Time.deltaTime * 10);
        }

	}

    IEnumerator Welding()
    {
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("welder_tool").GetComponent<WeldingScritp>().enabled = true;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "BG")
        {
            touchedBG = true;
        }
    }
}
