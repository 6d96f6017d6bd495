/*
 * Counts into cutManageBelly5.count when a Plast-tagged collider enters while this object isn't
 * held. It opens the scroll view, copies the plaster into the tray and moves the ring to order -5
 * on the Default layer. It then spawns the Plast prefab at the wound, adds 0.33 to the bar, sets
 * the face SAD, and destroys the incoming plaster and itself.
 */
using UnityEngine;

public class CutManageHead5 : MonoBehaviour
{
	
	public GameObject Plast;
	public UnityEngine.UI.Image hFront;
	public GameObject tray;
	public GameObject ring;
	public GameObject FaceExpressionObject;

	public GameObject ScrollManagerObj;
	public GameObject ScrollviewObj;
	public GameObject bandigetrayObj;

	private bool drag;

	
	private Vector3 pos = new Vector3 (-2.068082f, -2.137743f, 0f);
	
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
			cutManageBelly5.count ++;
			ScrollviewObj.SetActive(true);
			GameObject trayPlast = (GameObject)Instantiate(other.gameObject, pos, Quaternion.identity);
			// No localPosition is set, so the copy keeps world position pos after parenting.
			trayPlast.transform.parent = bandigetrayObj.transform; 
			bandigetrayObj.SendMessage ("TrayMovesOut");
			ring.GetComponent<Renderer> ().sortingOrder = -5;
			ring.GetComponent<Renderer> ().sortingLayerName = "Default";
			GameObject.Find("cat_ SunnyPlast_small").GetComponent<AudioSource>().Play();


			GameObject temp_bandige;
			Vector3 pos2 = new Vector3(-1.189f,-0.97f,0f);
			transform.position = pos2;

			// 449.2786 degrees wraps to 89.2786.
			temp_bandige = Instantiate(Plast, pos2,Quaternion.Euler(0f,0f,449.2786f)) as GameObject;
			ScrollManagerObj.GetComponent<ScrollManager>().ObjSelected = temp_bandige;



			hFront.fillAmount = hFront.fillAmount + 0.33f;
			Destroy(other.gameObject);
			FaceExpressionObject.GetComponent<CharacterExpressions> ().ChangeExpression (CharacterExpressions.EXPRESSION.SAD, false);
			Destroy(GameObject.Find("ThornSound"));
			System.GC.Collect();
			Destroy(gameObject);
		}
	}
}
