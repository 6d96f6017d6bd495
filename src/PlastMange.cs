/*
 * A draggable plaster item. While held, it follows the pointer, shows hBack and blinks items by
 * flipping each one's active state every 0.3 seconds. Releasing stops the flipping, snaps the
 * object to its local startpoint and hides the items one second later. One second after start, it
 * disables the AudioSource on "TrayPlast", which must exist at that moment.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class PlastMange : MonoBehaviour {

    private Vector3 traypos;
    private Vector3 trayPosIn = new Vector3(-2.66f, -2.15f, 0);
    private Vector3 trayPosOut = new Vector3(-5.1f, -2.15f, 0);
   
    public GameObject tray;
    private bool drag;
    public GameObject hBack;
    public List<GameObject> items;

    private Vector3 startpoint = new Vector3(0.94f, -0.03f, 0);

    // Use this for initialization
    void Start()
    {

        StartCoroutine(StopAudio());

    }

    void OnMouseDown()
    {
        OnOff();
        InvokeRepeating("OnOff", 0.1f, 0.3f);
       
        drag = true;


    }
    void OnMouseUp()
    {
        CancelInvoke();
        drag = false;
        // Items keep the state of the last flip until this runs. A new press within that second
        // does not cancel it, so hideArrow can hide the items mid-drag until the next flip shows
        // them again.
        Invoke("hideArrow", 1f);
        transform.localPosition = startpoint; 
    }
    // Update is called once per frame
    void Update()
    {
        if (!drag)
        {
            traypos = trayPosIn;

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
        GameObject.Find("TrayPlast").GetComponent<AudioSource>().enabled = false; 
    }

    void hideArrow()
    {
        foreach(GameObject item in items)
        {
            item.SetActive(false);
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
