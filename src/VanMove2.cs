/*
 * Sends the map van to the Level2 stop. Level1Load checks which known map point the amb1 van
 * stands on and picks a sprite, facing and position from that. It saves VanPos as 2, disables its
 * own button and, one second later, loads Level2 through AutoFade.
 */
using System.Collections;
using UnityEngine;

public class VanMove2 : MonoBehaviour
{
	/// <summary>
	/// These are fixed map points that Level1Load compares amb1's position against. Unity's Vector3
	/// == only tolerates tiny float differences, so a van partway along a move matches none of
	/// them.
	/// </summary>
	private Vector3 pos2 = new Vector3(0.82f, -3.28f, 0f);
	private Vector3 posReturn2 = new Vector3(0.77f, -3.21f, 0f);
	public GameObject amb1;
	public GameObject amb2;
	public Sprite van1;
	public Sprite van2;
	private Vector3 pos5 = new Vector3(0.25f, -0.05f, 0f);
	private Vector3 pos4 = new Vector3(-0.57f, -0.69f, 0f);
	private Vector3 PosReturn4 = new Vector3(0.95f, -1.53f, 0f);
	private Vector3 pos3 = new Vector3(1.05f, -1.58f, 0f);
	private Vector3 PosReturn3 = new Vector3(0.95f, -1.53f, 0f);
	private Vector3 pos1 = new Vector3(0.026f, -3.719f);
	private Vector3 posReturn1 = new Vector3(0.3f, -3.57f, 0f);
	private Vector3 posMg = new Vector3(1.33f, -2.37f,0f);
	private Vector3 posRMg = new Vector3(1.33f, -2.37f,0f);
	private Vector3 posMiniGame1 = new Vector3(1.09f, -2.69f,0f);
	private Vector3 posMiniGame1R = new Vector3(1.12f, -2.62f,0f);
	
	private Vector3 posMiniGame3 = new Vector3(0.28f, -0.65f,0f);
	private Vector3 posMiniGame2 = new Vector3(0.58f, -1.46f,0f);
	
	public void Level1Load()
	{

		GetComponent<AudioSource>().Play();
		// Van at a point away from the first stop, e.g. pos3 (1.05, -1.58): it is put at
		// posReturn2 (0.77, -3.21) with the van2 sprite, mirrored by a -1 x scale.
		if (amb1.transform.position == pos5 || amb1.transform.position == pos4 || amb1.transform.position == PosReturn4
		    || amb1.transform.position == pos3 || amb1.transform.position == PosReturn3 ||
		    amb1.transform.position == posMg || amb1.transform.position == posRMg || amb1.transform.position == posMiniGame1 || amb1.transform.position == posMiniGame1R || amb1.transform.position == posMiniGame3 || amb1.transform.position == posMiniGame2)
		{
			amb1.transform.position = posReturn2;
			amb1.GetComponent<SpriteRenderer>().sprite = van2;
			amb1.transform.localScale = new Vector3(-1f, 1f, 1f);
			PlayerPrefs.SetInt("VanPos", 2);
			StartCoroutine(VanWait());
			// Disabling the button keeps a second press from starting another VanWait and a second
			// scene load during the wait.
			GetComponent<UnityEngine.UI.Button>().enabled = false;

		}
		else
		{
			// Van at the first stop, pos1 or posReturn1: it gets the van1 sprite, unmirrored, at
			// pos2 (0.82, -3.28).
			if (amb1.transform.position == pos1 || amb1.transform.position == posReturn1)
				
			{
				amb1.GetComponent<SpriteRenderer>().sprite = van1;
				amb1.transform.position = pos2;
				amb1.transform.localScale = Vector3.one;
				PlayerPrefs.SetInt("VanPos", 2);
				StartCoroutine(VanWait());
				GetComponent<UnityEngine.UI.Button>().enabled = false;
			}
			else
			{
				// Van on no known point: it stays put and VanPos is not written, but Level2 still
				// loads.
				StartCoroutine(VanWait());
				GetComponent<UnityEngine.UI.Button>().enabled = false;


			}
			
			
		}
		
		
		
	}
	
	
	private IEnumerator VanWait()
	{
		yield return new WaitForSeconds(1);
		AutoFade.LoadLevel("Level2", .7f, .5f, Color.black);
	}
	
}
