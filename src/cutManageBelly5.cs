/*
 * On any Plast-tagged trigger entry, increments the static count, opens the scroll view and copies
 * the plaster into the tray at world position pos. It moves the ring to order -5 on the Default
 * layer, spawns the Plast prefab at (-0.423, -2.53) and adds 0.34 to the fill bar. It then sets
 * the face SAD and destroys the incoming plaster and itself.
 */
using UnityEngine;

public class cutManageBelly5 : MonoBehaviour
{

	public GameObject Plast;
	public UnityEngine.UI.Image hFront;
	public GameObject ring;
	/// <summary>
	/// Also incremented by CutManageHead5 and CutManageMouth5; only Start here resets it to 0.
	/// </summary>
	public static int count;

	public GameObject FaceExpressionObject;

	public GameObject ScrollManagerObj;
	public GameObject ScrollviewObj;
	public GameObject bandigetrayObj;

	private Vector3 pos = new Vector3 (-2.068082f, -2.137743f, 0f);

	void Start(){
		count = 0;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Plast")
		{   count++;
			ScrollviewObj.SetActive(true);
			GameObject trayPlast = (GameObject)Instantiate(other.gameObject, pos, Quaternion.identity);
			trayPlast.transform.parent = bandigetrayObj.transform; 
			bandigetrayObj.SendMessage ("TrayMovesOut");
			ring.GetComponent<Renderer> ().sortingOrder = -5;
			ring.GetComponent<Renderer> ().sortingLayerName = "Default";
			GameObject.Find("cat_ SunnyPlast_small").GetComponent<AudioSource>().Play();


			GameObject temp_bandige;
			Vector3 pos2 = new Vector3(-0.423f,-2.53f,0f);
			transform.position = pos2;

			temp_bandige = Instantiate(Plast, pos2,Quaternion.Euler(0f,0f,9.654861f)) as GameObject;
			ScrollManagerObj.GetComponent<ScrollManager>().ObjSelected = temp_bandige;


			hFront.fillAmount = hFront.fillAmount + 0.34f;
			Destroy(other.gameObject);
			FaceExpressionObject.GetComponent<CharacterExpressions> ().ChangeExpression (CharacterExpressions.EXPRESSION.SAD, false);
			Destroy(gameObject);
		}
	}
}
