/*
 * Handles a plaster on the belly wound, with no drag check: any Plast-tagged trigger entry sends
 * the tray out, increments CutManageHead.count and spawns the Plast prefab at (-0.304, -1.056) for
 * the scroll view. It copies the plaster into the tray at local (0.94, -0.03) and adds 0.34 to the
 * bar. It then registers the bandage with the clock and destroys the incoming plaster and itself.
 */
using UnityEngine;

public class cutManageBelly : MonoBehaviour
{

    public GameObject Plast;
    public UnityEngine.UI.Image hFront;
    public GameObject ring;
    public GameObject ScrollviewObj;
    public GameObject ScrollManagerObj;
    public GameObject bandigetrayObj;
    public GameObject Clock_Object;

    private Vector3 pos = new Vector3(-1.60f, -2.16f, 0f);

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Plast")
        {
            bandigetrayObj.SendMessage("TrayMovesOut");
            CutManageHead.count++;
            GameObject temp_bandige;
            Vector3 pos2 = new Vector3(-0.304f, -1.056f, 0f);
            transform.position = pos2;

            temp_bandige = Instantiate(Plast, pos2,Quaternion.Euler(0f,0f,73.16829f)) as GameObject;
            ScrollManagerObj.GetComponent<ScrollManager>().ObjSelected = temp_bandige;
            ScrollviewObj.SetActive(true);
            Debug.Log(CutManageHead.count);
            GameObject trayPlast = (GameObject)Instantiate(other.gameObject, pos, Quaternion.identity);
            trayPlast.transform.parent = bandigetrayObj.transform;
            trayPlast.transform.localPosition = new Vector3(0.94f, -0.03f, 0f);
            ring.GetComponent<Renderer>().sortingOrder = -4;
            GameObject.Find("cat_ SunnyPlast_small 1").GetComponent<AudioSource>().Play();
            // This 0.34 plus 0.33 each from head and mouth totals about 1.
            hFront.fillAmount = hFront.fillAmount + 0.34f;
            Destroy(other.gameObject);
            Clock_Object.GetComponent<Level1ClockScript>().bandige_Object_toHide = temp_bandige;
            Destroy(gameObject);
        }
    }
}
