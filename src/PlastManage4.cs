/*
 * A draggable plaster item. While held, it follows the pointer, shows hBack and blinks items by
 * flipping each one's active state every 0.3 seconds. Releasing stops the blinking, hides all
 * items and snaps the object back to its local startpoint. One second after start, it disables the
 * AudioSource on "TrayPlast" if that object exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class PlastManage4 : MonoBehaviour {

    private Vector3 traypos;
    private Vector3 trayPosIn = new Vector3(-2.98f, -2.14f, 0);
    private Vector3 trayPosOut = new Vector3(-5.25f, -2.14f, 0);
   
    public GameObject tray;
    private bool drag;
    public GameObject hBack;
    public List<GameObject> items;

    private Vector2 startpoint = new Vector2(0.89f, -0.02f);

    // Use this for initialization
    void Start()
    {
       
        StartCoroutine(StopAudio());

    }

    void OnMouseDown()
    {
        OnOff();
        // If the items start hidden, they show at once, hide again at 0.1 seconds, then flip every
        // 0.3 seconds after that.
        InvokeRepeating("OnOff", 0.1f, 0.3f);
       
        drag = true;


    }
    void OnMouseUp()
    {
        foreach (GameObject item in items)
        {
            item.SetActive(false);
        }
        // With no argument, this stops every pending Invoke on this behaviour; here that is only
        // OnOff.
        CancelInvoke();
        drag = false;
        // Release snaps the local position, while dragging sets the world position.
        transform.localPosition = startpoint;
    }
    // Update is called once per frame
    void Update()
    {
        if (!drag)
        {
            hBack.SetActive(false);
        }

       

         if (drag)
        {
            hBack.SetActive(true);
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The Vector2 drops z, so the dragged object sits at z = 0.
            transform.position = new Vector2(pos.x, pos.y);
        }
    }
    IEnumerator StopAudio()
    {
        yield return new WaitForSeconds(1f);
        if (GameObject.Find("TrayPlast") != null)
        {
            GameObject.Find("TrayPlast").GetComponent<AudioSource>().enabled = false;
        }
    }

    void OnOff()
    {
        foreach (GameObject item in items)
        {
            item.SetActive(!item.activeSelf);

        }
    }
}
