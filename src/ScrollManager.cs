/*
 * Lets the player pick an item from a scrolling list of buttons and show it as the selected
 * sprite, or offer a rewarded video when the button is locked. A button's name is parsed as a
 * 1-based index into ScrolSprtList. Its child "lock" Image decides whether the button counts as
 * locked. When a video is shown, the ad listener object receives this GameObject, and lockselected
 * stores the lock for OnVideoCompleted to hide. CloseScrollView hides the list and hands the
 * chosen object to the clock object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
public class ScrollManager : MonoBehaviour {
	public List<Sprite> ScrolSprtList;
	public GameObject ObjSelected;
	public ScrollRect scrollrect;
	public GameObject StarParticle;
	public GameObject ScrollViewObj;
	public Vector2 ObjectScale;
	public GameObject ClockObject;
	public AudioSource btnSound;
	public List<GameObject> LockList;
	public GameObject InappStore;
	GameObject lockselected;
	void Start ()
	{
		 
		Camera.main.aspect=2f/3f;

	}

	void Update ()
	{
	
	}
	/// <summary>
	/// Hides the lock Image on each entry in LockList, so every button then passes the unlocked
	/// check in ShowObjectSelected.
	/// </summary>
	void RemoveLocks()
	{
		foreach(GameObject s in LockList)
		{
			
			s.GetComponent<Image>().enabled=false;
		}
	}
	public void ShowObjectSelected ()
	{
		GameObject btnPressed=EventSystem.current.currentSelectedGameObject;


		if(!btnPressed.transform.Find("lock").GetComponent<Image>().enabled)
		{
			// A button named "3" selects ScrolSprtList[2]; a name that is not a number makes
			// int.Parse throw.
			ObjSelected.GetComponent<SpriteRenderer>().sprite=ScrolSprtList[int.Parse(btnPressed.name)-1];
			GetComponent<AudioSource>().Play();
			ObjSelected.GetComponent<SpriteRenderer>().enabled=true;
			ObjSelected.transform.localScale=ObjectScale;
			
			Instantiate(StarParticle,ObjSelected.transform.position,Quaternion.identity);
		}
		else if(AppLovin.IsIncentInterstitialReady()){
			
			
			AppLovin.ShowRewardedInterstitial ();
			GameObject listner=GameObject.Find("ApplovinListner");
			listner.GetComponent<AppLovinEventListner>().LoadVideo();
			listner.GetComponent<AppLovinEventListner>().objselected=gameObject;
			
			lockselected=btnPressed.transform.Find("lock").gameObject;
		}
		else{
			
			Debug.Log("No video ad available.......");
			new MobileNativeMessage("Kid Doctor","No Video Ad Available.Try Later.");
			GameObject listner=GameObject.Find("ApplovinListner");
			listner.GetComponent<AppLovinEventListner>().LoadVideo();
		}



	}
	public void CloseScrollView()
	{

		scrollrect.verticalNormalizedPosition=1f;
		// Snaps the list to the top and gives it a downward velocity before hiding it, so it
		// reopens in a known state.
		scrollrect.velocity=new Vector2(0f,-2000f);
		ScrollViewObj.SetActive(false);
		ClockObject.SetActive(true);
		ClockObject.GetComponent<Level1ClockScript>().bandige_Object_toHide=ObjSelected;
		ClockObject.transform.Find("level 1_clock_niddle").SendMessage("RoatateClockNiddle");
	}
	public void ButtonUpTapped()
	{
		// Jumps to the bottom (0) and then pushes upward at 2000 units per second;
		// ButtonDownTapped does the reverse from the top (1).
		scrollrect.verticalNormalizedPosition=0f;
		scrollrect.velocity=Vector2.zero;

		scrollrect.velocity=new Vector2(0f,2000f);
		btnSound.Play();
	}
	public void ButtonDownTapped()
	{
		scrollrect.verticalNormalizedPosition=1f;
		scrollrect.velocity=new Vector2(0f,-2000f);
		btnSound.Play();
	}


	void OnVideoCompleted()
	{
		
		
		Debug.Log("user watched the full rewarded video.");
		// lockselected must already have been set by a locked tap in ShowObjectSelected that
		// started a video.
		lockselected.GetComponent<Image>().enabled=false;
		Instantiate(StarParticle,lockselected.transform.position,Quaternion.identity);
	}


}
