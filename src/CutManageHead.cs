/*
 * Handles a plaster landing on the head wound. When a Plast-tagged collider enters while this
 * object isn't held, it counts the plaster in the shared static count and copies it into the
 * bandage tray. It then spawns a Plast prefab at the wound for the scroll view and adds 0.33 to
 * the fill bar. Finally it removes the incoming plaster, the thorn and dust sounds, and itself.
 */
using UnityEngine;

public class CutManageHead : MonoBehaviour
{

    public GameObject Plast;
    public UnityEngine.UI.Image hFront;
    public GameObject tray;
    public GameObject ring;
    public GameObject dustSound;

    private bool drag;
    /// <summary>
    /// Shared with CutManageMouth and cutManageBelly, which increment it but never reset it; only
    /// Start here sets it to 0.
    /// </summary>
    public static int count;
    private Vector3 pos = new Vector3(-1.60f, -2.16f, 0f);

    public GameObject ScrollviewObj;
    public GameObject ScrollManagerObj;
    public GameObject bandigetrayObj;
    public GameObject Clock_Object;

    // Use this for initialization
    void Start()
    {
        count = 0;
    }

    void OnMouseUp()
    {
        drag = false;
    }

    void OnMouseDown()
    {
        drag = true;
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Plast" && drag == false)
        {
            count++;
            bandigetrayObj.SendMessage("TrayMovesOut");
            Debug.Log(count);
            GameObject trayPlast = (GameObject)Instantiate(other.gameObject, pos, Quaternion.identity);
            trayPlast.transform.parent = bandigetrayObj.transform;
            // Setting localPosition after parenting overrides the world position passed to
            // Instantiate.
            trayPlast.transform.localPosition = new Vector3(0.94f, -0.03f, 0f);
            ring.GetComponent<Renderer>().sortingOrder = -4;
            GameObject.Find("cat_ SunnyPlast_small 1").GetComponent<AudioSource>().Play();


            GameObject temp_bandige;
            Vector3 pos2 = new Vector3(-0.433f, 2.031f, 0f);
            transform.position = pos2;

            temp_bandige = Instantiate(Plast, pos2, Quaternion.Euler(0f, 0f, 73.16829f)) as GameObject;
            ScrollManagerObj.GetComponent<ScrollManager>().ObjSelected = temp_bandige;
            ScrollviewObj.SetActive(true);

            // Head and mouth each add 0.33 and the belly adds 0.34, so all three together take an
            // empty bar to about 1.
            hFront.fillAmount = hFront.fillAmount + 0.33f;
            Destroy(other.gameObject);
            Clock_Object.GetComponent<Level1ClockScript>().bandige_Object_toHide = temp_bandige;
            Destroy(GameObject.Find("ThornSound"));
            Destroy(dustSound);
            System.GC.Collect();
            Destroy(gameObject);
        }
    }
}
