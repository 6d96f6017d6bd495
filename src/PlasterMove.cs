/*
 * A draggable plaster. While held, it follows the pointer and plast's collider is a trigger; once
 * released, it glides back to posIn at 15 units per second. At start it destroys tray after two
 * seconds, shows plast and raises ring's sorting order to 3. Its first trigger contact starts
 * PlasterMiniGame, plays a sound, destroys ring and stores SavedLeve5 = 1 in PlayerPrefs. It then
 * disables its own collider so this happens once, and drops itself to order -5 on the Default
 * layer.
 */
using UnityEngine;
using System.Collections;

public class PlasterMove : MonoBehaviour
{
    private Vector3 posIn = new Vector3(-2.41f, 2.38f, 0);
    public GameObject part;
    public GameObject plast;
    public GameObject ring;
    public GameObject PlasterMiniGame;

    public GameObject tray;


    private bool placed;
   

    private int getPef;

    private bool drag;
    public GameObject FaceExpressionObject;
    void OnMouseDown()
    {
        // The trigger mode on plast is kept only while dragging and is set back to solid on
        // release.
        plast.GetComponent<Collider2D>().isTrigger = true;
        drag = true;
    }

    void OnMouseUp()
    {
        plast.GetComponent<Collider2D>().isTrigger = false;
        drag = false;
    }
    // Use this for initialization
    void Start()
    {
        Destroy(tray, 2f);
        plast.SetActive(true);
        ring.GetComponent<Renderer>().sortingOrder = 3;
    }

    // Update is called once per frame
    void Update()
    {
        if (placed)
        {
        }

         if (drag)
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The plaster sits 0.5 left of and 0.5 above the pointer, with z set to 0.
            transform.position = new Vector2(pos.x-0.5f, pos.y + 0.5f);
        }
         else if (!drag)
         {
             transform.position = Vector3.MoveTowards(transform.position, posIn, Time.deltaTime * 15);
         }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        PlasterMiniGame.SetActive(true);
        GetComponent<AudioSource>().Play();
       placed = true;
        Destroy(ring);
        PlayerPrefs.SetInt("SavedLeve5", 1);
        GetComponent<Collider2D>().enabled = false;
        GetComponent<Renderer>().sortingLayerName = "Default";
        GetComponent<Renderer>().sortingOrder = -5;
    }


   IEnumerator Wait()
   {
       yield return new WaitForSeconds(2f);
       gameObject.SetActive(false);
   }
}
