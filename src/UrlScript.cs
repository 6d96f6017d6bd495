/*
 * Map-scene button handlers that open pages in the browser; the more-games and rate-us handlers
 * first pass a screen label to FlurryAnalyticsManager, and PlayButtonSound plays this object's
 * AudioSource.
 */
using UnityEngine;

public class UrlScript : MonoBehaviour {
	
	public void Fbook()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio");
	}
	
	public void MoreGames()
	{
		FlurryAnalyticsManager.getInstance().SendScreeninfo("Map_ToyBoxMoreApps_Btn");
		Debug.Log("MoreGames on map scene ***************");
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");



	
	}

	public void RateUs()
	{
		FlurryAnalyticsManager.getInstance().SendScreeninfo("Map_RateUs_Btn");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.Company.KidsDocter");
	}



	public void PlayButtonSound()
	{
		gameObject.GetComponent<AudioSource>().Play();
	}

}
