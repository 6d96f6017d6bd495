/*
 * Shows a Chartboost interstitial at game start, at most once per run and only when the saved
 * no-ads flag is not 1. It retries every second until an ad is cached, and OnEnable subscribes the
 * display callbacks.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartboostAdd : MonoBehaviour {

	/// <summary>
	/// Static, so it survives scene reloads; later Start calls skip the ad.
	/// </summary>
	static bool flagchartboost=true; //to show chartboost on main screen first time only......
	

	
	// Use this for initialization
	void Start () 
	{

		if(PlayerPrefs.GetInt("NoaddskidDoctor")==1)
		{
			print("congratulations ... no adds from charboost...");
		}
		else
		{
		
			if(flagchartboost)
			{
				//showing charboost adds
				flagchartboost=false;
				Debug.Log("showing chartboost at main menu ............................");
				ShowChartBoostInterstitial();
			}
		}
	}

	

	void ShowChartBoostInterstitial()
	{
		if(Chartboost.hasInterstitial (CBLocation.GameStart))
		{
			Chartboost.showInterstitial(CBLocation.GameStart);
		}
		else
		{
			Chartboost.cacheInterstitial(CBLocation.GameStart);
			// Caching is asynchronous, so this method re-invokes itself after 1 s until
			// hasInterstitial is true.
			Invoke("ShowChartBoostInterstitial",1.0f);
		}
		
		
	}

	

	void OnEnable() 
	{
		Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
	}



	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) 
	{
		
	}
	
	

	void didDisplayInterstitial(CBLocation location) 
	{
		Debug.Log("showing chartboost at main menu ................");		
	}
	
	
		
	bool shouldDisplayInterstitial (CBLocation location) 
	{
		Debug.Log("shouldDisplayInterstitial called  ................");
		
		 // Returning true lets the SDK display every interstitial it is asked to.
		 return true;
	}
	
}
