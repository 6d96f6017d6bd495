/*
 * Sends the van to the Level5 stop from any position. The object named ambulancie_1 is placed at
 * pos (0.25, -0.05) at normal scale and VanPos is saved as 5. The button is then disabled, and
 * Level5 loads half a second later.
 */
using UnityEngine;
using System.Collections;

public class VanMove5 : MonoBehaviour 
{
	public Sprite van1;
	private Vector3 PosReturn4 = new Vector3(-0.57f, -0.56f, 0f);
	private Vector3 pos = new Vector3(0.25f, -0.05f, 0f);
	
	public void LevelChange()
	{
		GetComponent<AudioSource>().Play();
		// When ambulancie_1 shows the same sprite as ambulancie_2, it is switched to van1;
		// otherwise its sprite is kept. Both objects must be active and found by name, or the
		// lookup chain throws.
		if (GameObject.Find("ambulancie_1").GetComponent<SpriteRenderer>().sprite == GameObject.Find("ambulancie_2").GetComponent<SpriteRenderer>().sprite)
		{
			GameObject.Find("ambulancie_1").GetComponent<SpriteRenderer>().sprite = van1;
			GameObject.Find("ambulancie_1").transform.position = pos;
			GameObject.Find("ambulancie_1").transform.localScale = Vector3.one;
			PlayerPrefs.SetInt("VanPos", 5);
			GetComponent<UnityEngine.UI.Button>().enabled = false;
			StartCoroutine(VanWait());
			
		}
		else
		{
		
			GameObject.Find("ambulancie_1").transform.position = pos;
			GameObject.Find("ambulancie_1").transform.localScale = Vector3.one;
			PlayerPrefs.SetInt("VanPos", 5);
			StartCoroutine(VanWait());
			GetComponent<UnityEngine.UI.Button>().enabled = false;
		
		}
	}
	
	private IEnumerator VanWait()
	{
		yield return new WaitForSeconds(.5f);
		AutoFade.LoadLevel("Level5", .7f, .5f, Color.black);
	}
} 
