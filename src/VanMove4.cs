/*
 * Sends the map van to the Level4 stop. Whichever known point amb1 stands on, the van ends at pos
 * (-0.57, -0.69); only the sprite and facing depend on where it came from. It saves VanPos as 4,
 * disables the button and loads Level4 after one second.
 */
using UnityEngine;
using System.Collections;

public class VanMove4 : MonoBehaviour 
{
	public GameObject amb1;
	public GameObject amb2;
	public Sprite van1;
	public Sprite van2;
	private Vector3 pos = new Vector3(-0.57f, -0.69f, 0f);
	private Vector3 pos5 = new Vector3(0.25f, -0.05f, 0f);
	private Vector3 PosReturn = new Vector3(-0.57f, -0.56f, 0f);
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
	private Vector3 posMiniGame2 = new Vector3(0.58f, -1.46f,0f);
	private Vector3 posMiniGame2R = new Vector3(-0.15f, -1.26f,0f);
	private Vector3 posMiniGame3 = new Vector3(0.28f, -0.65f,0f);
	
	public void LevelLoad()
	{
		GetComponent<AudioSource>().Play();
		// Only pos5 and posMiniGame3 count as coming from above, and they give the van2 sprite,
		// unmirrored.
		if (amb1.transform.position == pos5 || amb1.transform.position == posMiniGame3)
		{
			amb1.GetComponent<SpriteRenderer>().sprite = van2;
			amb1.transform.position = pos;
			amb1.transform.localScale = Vector3.one;
			PlayerPrefs.SetInt("VanPos", 4);
			StartCoroutine(VanWait());
			GetComponent<UnityEngine.UI.Button>().enabled = false;

		}
		else
		{
			// Every point in this list gives the van1 sprite with a -1 x scale. A van at PosReturn
			// (-0.57, -0.56) matches neither list and falls to the last branch.
			if (amb1.transform.position == pos3 || amb1.transform.position == PosReturn3 ||
			    amb1.transform.position == pos1 || amb1.transform.position == posReturn1 || amb1.transform.position == pos2 || amb1.transform.position == posReturn2
			    ||amb1.transform.position == posMg || amb1.transform.position == posRMg || amb1.transform.position == posMiniGame1 || 
			    amb1.transform.position == posMiniGame1R || amb1.transform.position == posMiniGame2 || amb1.transform.position == posMiniGame2R)
			{
				amb1.GetComponent<SpriteRenderer>().sprite = van1;
				amb1.transform.position = pos;
				amb1.transform.localScale = new Vector3(-1f, 1f, 1f);
				PlayerPrefs.SetInt("VanPos", 4);
				StartCoroutine(VanWait());
				GetComponent<UnityEngine.UI.Button>().enabled = false;
			}
			else
			{
				// Unknown position: the van is untouched and VanPos is unchanged, but Level4 still
				// loads.
				StartCoroutine(VanWait());
				GetComponent<UnityEngine.UI.Button>().enabled = false;
			}
			
			
			
		}
		
		
		
	}
	
	private IEnumerator VanWait()
	{
		yield return new WaitForSeconds(1);
		AutoFade.LoadLevel("Level4", .7f, .5f, Color.black);
	}
	
}
