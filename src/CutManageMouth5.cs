/*
 * On any Plast-tagged trigger entry, with no drag check, increments cutManageBelly5.count, opens
 * the scroll view and copies the plaster into the tray at world position pos. It moves the ring to
 * order -5 on the Default layer, spawns the Plast prefab at (0.918, 0.442) and adds 0.33 to the
 * fill bar. It then sets the face SAD and destroys the incoming plaster and itself.
 */
using UnityEngine;

public class CutManageMouth5 : MonoBehaviour
{
	
	public UnityEngine.UI.Image hFront;
	public GameObject Plast;
	public GameObject ScrollManagerObj;
	public GameObject ScrollviewObj;
	public GameObject bandigetrayObj;
	public GameObject ring;
	public GameObject FaceExpressionObject;
	
	
	
	private Vector3 pos = new Vector3 (-2.068082f, -2.137743f, 0f);
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Plast")
			
		{   cutManageBelly5.count++;
			ScrollviewObj.SetActive(true);
			GameObject trayPlast = (GameObject)Instantiate(other.gameObject, pos, Quaternion.identity);
			trayPlast.transform.parent = bandigetrayObj.transform; 
			bandigetrayObj.SendMessage ("TrayMovesOut");
			
			ring.GetComponent<Renderer> ().sortingOrder = -5;
			ring.GetComponent<Renderer> ().sortingLayerName = "Default";
			GameObject.Find("cat_ SunnyPlast_small").GetComponent<AudioSource>().Play();
			
			
			GameObject temp_bandige;
			Vector3 pos2 = new Vector3(0.918f,0.442f,0f);
			transform.position = pos2;

			temp_bandige = Instantiate(Plast, pos2,Quaternion.Euler(0f,0f,121.4292f)) as GameObject;
			ScrollManagerObj.GetComponent<ScrollManager>().ObjSelected = temp_bandige;
			
			hFront.fillAmount = hFront.fillAmount + 0.33f;
			Destroy(other.gameObject);
			FaceExpressionObject.GetComponent<CharacterExpressions> ().ChangeExpression (CharacterExpressions.EXPRESSION.SAD, false);
			Destroy(gameObject);
		}
	}
}
