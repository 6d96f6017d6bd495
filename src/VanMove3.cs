/*
 * Sends the map van to the Level3 stop. Depending on which known point amb1 stands on, it places
 * the van at PosReturn3 or pos3 with a matching sprite and facing, and saves VanPos as 3. It then
 * disables the button and loads Level3 after one second.
 */
using UnityEngine;
using System.Collections;

public class VanMove3 : MonoBehaviour
{
	public GameObject amb1;
	public GameObject amb2;
	public Sprite van1;
	public Sprite van2;
	private Vector3 pos = new Vector3(1.05f, -1.58f, 0f);
	private Vector3 pos5 = new Vector3(0.25f, -0.05f, 0f);
	private Vector3 pos4 = new Vector3(-0.57f, -0.69f, 0f);
	private Vector3 PosReturn4 = new Vector3(0.95f, -1.53f, 0f);
	private Vector3 pos3 = new Vector3(1.05f, -1.58f, 0f);
	private Vector3 PosReturn3 = new Vector3(0.95f, -1.53f, 0f);
	private Vector3 pos1 = new Vector3(0.026f, -3.719f);
	private Vector3 posReturn1 = new Vector3(0.3f, -3.57f, 0f);
	private Vector3 pos2 = new Vector3(0.82f, -3.28f, 0f);
	private Vector3 posReturn2 = new Vector3(0.77f, -3.21f, 0f);
	private Vector3 posMg = new Vector3(1.33f, -2.37f,0f);
	private Vector3 posRMg = new Vector3(1.33f, -2.37f,0f);
	private Vector3 posMiniGame1 = new Vector3(1.09f, -2.69f,0f);
	private Vector3 posMiniGame1R = new Vector3(1.12f, -2.62f,0f);
	
	private Vector3 posMiniGame3 = new Vector3(0.28f, -0.65f,0f);
	private Vector3 posMiniGame2 = new Vector3(0.58f, -1.46f,0f);
	
	public void LevelChange()
	{
		GetComponent<AudioSource>().Play();
		// Van coming from the upper points (pos4, pos5, PosReturn4, posMiniGame2, posMiniGame3):
		// it is put at PosReturn3 (0.95, -1.53) with the van2 sprite at normal scale.
		if (amb1.transform.position == pos5 || amb1.transform.position == pos4 || amb1.transform.position == PosReturn4
		    ||amb1.transform.position == posMiniGame3 || amb1.transform.position == posMiniGame2)
		{
			amb1.GetComponent<SpriteRenderer>().sprite = van2;
			amb1.transform.position = PosReturn3;
			amb1.transform.localScale = Vector3.one;
			PlayerPrefs.SetInt("VanPos", 3);
			StartCoroutine(VanWait());
			
			// Only this branch turns off the other stop buttons. Each named object must exist and
			// be active, because GameObject.Find returns null otherwise and the chained
			// GetComponent call throws.
			GameObject.Find("1Ena").GetComponent<UnityEngine.UI.Button>().enabled = false;
			GameObject.Find("2Ena").GetComponent<UnityEngine.UI.Button>().enabled = false;
			GameObject.Find("4Ena").GetComponent<UnityEngine.UI.Button>().enabled = false;
			GameObject.Find("5Ena").GetComponent<UnityEngine.UI.Button>().enabled = false;
			GameObject.Find("MgEna").GetComponent<UnityEngine.UI.Button>().enabled = false;
		
			GetComponent<UnityEngine.UI.Button>().enabled = false;
			
		}
		else
		{
			// Van coming from the lower points: it is put at pos3 (1.05, -1.58) with the van1
			// sprite, mirrored by a -1 x scale.
			if (amb1.transform.position == pos1 || amb1.transform.position == posReturn1 || amb1.transform.position == pos2 || amb1.transform.position == posReturn2
			    ||amb1.transform.position == posMg || amb1.transform.position == posRMg || amb1.transform.position == posMiniGame1 || amb1.transform.position == posMiniGame1R)
			{
				amb1.GetComponent<SpriteRenderer>().sprite = van1;
				amb1.transform.position = pos3;
				amb1.transform.localScale = new Vector3(-1f, 1f, 1f);
				PlayerPrefs.SetInt("VanPos", 3);
				StartCoroutine(VanWait());
				GetComponent<UnityEngine.UI.Button>().enabled = false;
			}
			else
			{
				// Van on no known point: there is no move and no VanPos write, but Level3 still
				// loads.
				StartCoroutine(VanWait());
				GetComponent<UnityEngine.UI.Button>().enabled = false;
			}
			
			
			
		}
		
		
		
	}
	
	private IEnumerator VanWait()
	{
		yield return new WaitForSeconds(1);
		AutoFade.LoadLevel("Level3", .7f, .5f, Color.black);
	}
	
}
