/*
 * Handles a plaster on the mouth wound, with no drag check: any Plast-tagged trigger entry
 * increments CutManageHead.count and copies the plaster into the tray at local (0.94, -0.03). It
 * spawns the Plast prefab at (0.89, 0.59) for the scroll view and adds 0.33 to the fill bar. It
 * then registers the new bandage with the clock and destroys the incoming plaster and itself.
 */
using UnityEngine;

public class CutManageMouth : MonoBehaviour
{
	
	public UnityEngine.UI.Image hFront;
	public GameObject Plast;
	public GameObject ring;

	public GameObject ScrollviewObj;
	public GameObject ScrollManagerObj;
	public  GameObject bandigetrayObj;
	public GameObject Clock_Object;
	
	private Vector3 pos = new Vector3 (-1.60f, -2.16f, 0f);

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Plast")

		{   CutManageHead.count++;
			bandigetrayObj.SendMessage ("TrayMovesOut");

			Debug.Log(CutManageHead.count);
			GameObject trayPlast = (GameObject)Instantiate(other.gameObject, pos, Quaternion.identity);
			trayPlast.transform.parent = bandigetrayObj.transform; 
			trayPlast.transform.localPosition=new Vector3(0.94f,-0.03f,0f);

			GameObject temp_bandige;
			Vector3 pos2 = new Vector3(0.89f,0.59f,0f);
			transform.position = pos2;
			
			temp_bandige = Instantiate(Plast, pos2,Quaternion.Euler(0f,0f,299.4288f)) as GameObject;
			ScrollManagerObj.GetComponent<ScrollManager>().ObjSelected = temp_bandige;
			ScrollviewObj.SetActive(true);
			
			ring.GetComponent<Renderer>().sortingOrder = -4;
			GameObject.Find("cat_ SunnyPlast_small 1").GetComponent<AudioSource>().Play();
			hFront.fillAmount = hFront.fillAmount + 0.33f;
			Destroy(other.gameObject);
			Clock_Object.GetComponent<Level1ClockScript>().bandige_Object_toHide = temp_bandige;
			Destroy(gameObject);
		}
	}
}
