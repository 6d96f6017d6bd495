/*
 * Shows a level-complete dialog after a delay, plays a star animation and then adds one star to
 * the count saved in PlayerPrefs. Start schedules each step with Invoke. The final step sets the
 * static flagcantouch, and only then does a tap on this object show an interstitial ad, save the
 * popup flag and fade to the Map scene.
 */
using System;
using UnityEngine;

public class LevelCompleteDialogue : MonoBehaviour
{
	public GameObject LevelUnlockerObj;
	public GameObject LevelCompleteDiaglogueObject;
	public string Levelkey;
	public GameObject homebtn;
	public GameObject sceneobject;
	public GameObject starsbg;
	public GameObject stars;
	public GameObject starsanimation;
	/// <summary>
	/// Static, so it is shared by every dialog instance; it is true only between the star award and
	/// the next accepted tap.
	/// </summary>
	public static bool flagcantouch=false;
	public float delaytime=4;

	void Start()
	{
		starsbg.SetActive(true);
		// A missing stars key reads as 5.
		stars.GetComponent<UnityEngine.UI.Text>().text=PlayerPrefs.GetInt("stars",5).ToString();
		if (this.gameObject.name.Equals("showLevelCompleteDialogue"))
		{
			print("ShowLevelComplete *******************");
			// With the default delay of 4, the dialog appears at 4 s, the star animation at 5.7 s
			// and the award at 7.2 s.
			Invoke("ShowLevelComplete",delaytime);
			Invoke("StartstarmoveAnimation",delaytime+1.7f);
			if (homebtn!=null)
			{
				// The home button stays visible only in the scene named Level1.
				if(Application.loadedLevelName=="Level1")
				{
					homebtn.SetActive(true);
				}
				else
				{
					homebtn.SetActive(false);
				}
			}
		}	
	}
	void StartstarmoveAnimation()
	{
		starsanimation.GetComponent<UnityEngine.UI.Image>().enabled=true;
		starsanimation.GetComponent<Animator>().enabled=true;
		Invoke("DestroyStaranimation",1.5f);
	}
	void DestroyStaranimation()
	{
		Destroy(starsanimation);
		flagcantouch=true;
		starsbg.GetComponent<Animator>().enabled=true;
		starsbg.GetComponent<AudioSource>().Play();
		// Re-reads the saved count rather than the label, so the label shows saved + 1 even if it
		// was changed elsewhere.
		int s=PlayerPrefs.GetInt("stars",5);
		s+=1;
		stars.GetComponent<UnityEngine.UI.Text>().text=s.ToString();
		PlayerPrefs.SetInt("stars",s);
		PlayerPrefs.Save();
	}
	void ShowLevelComplete()
	{
		LevelCompleteDiaglogueObject.SetActive(true);	
	}
	void OnMouseDown()
	{
		if (flagcantouch)
		{
			GameObject.Find("AdmobLoader").GetComponent<AdmobIntersitialLoader>().ShowInterstitial();
			Debug.Log("thanks btn tapped ***********");
			// Cleared at once so further taps during the 0.3 s teardown are ignored.
			flagcantouch=false;
			PlayerPrefs.SetInt("showpopupicon",1);
			PlayerPrefs.Save();
			starsbg.SetActive(false);
			AutoFade.LoadLevel ("Map", 1, 0.5f, Color.black);
			if (sceneobject!=null)
			{
				Destroy(sceneobject,0);
			}
			transform.localScale=new Vector2(0.8f,0.8f);
			GetComponent<AudioSource>().Play();
			Destroy(transform.parent.parent.gameObject,0.3f);
			if (homebtn!=null)
			{
				if(Application.loadedLevelName!="Level1")
				{
					homebtn.SetActive(false);
				}
			}
		}
	}
}
