// Stand-ins for the ad and analytics plug-ins: AppLovin (rewarded video), FlurryAnalyticsManager
// (analytics), AdGo (banner) and AdmobIntersitialLoader (interstitial). Nothing is shown; the
// state is kept for the tests and the example to read.
using System.Collections.Generic;
using UnityEngine;

public static class AppLovin
{
	static bool ready;
	/// <summary>The object the plug-in reports to.</summary>
	public const string ListenerName = "ApplovinListner";

	public static void LoadRewardedInterstitial() => ready = true;
	public static bool IsIncentInterstitialReady() => ready;
	/// <summary>Plays the loaded video; on a later frame it is reported watched to the listener.</summary>
	public static void ShowRewardedInterstitial()
	{
		if (!ready) return;
		ready = false;
		new GameObject("AppLovinVideo").AddComponent<AppLovinVideo>();
	}
	public static void Reset() => ready = false;

	class AppLovinVideo : MonoBehaviour
	{
		void Update()
		{
			GameObject listener = GameObject.Find(ListenerName);
			if (listener != null) listener.SendMessage("onAppLovinEventReceived", "REWARDAPPROVEDINFO");
			Destroy(gameObject);
		}
	}
}

public class FlurryAnalyticsManager
{
	static FlurryAnalyticsManager instance;
	/// <summary>The events logged, in order.</summary>
	public readonly List<string> events = new List<string>();
	public static FlurryAnalyticsManager getInstance() => instance ?? (instance = new FlurryAnalyticsManager());
	public void SendScreeninfo(string name)
	{
		events.Add(name);
		Debug.Log("Analytics event: " + name);
	}
	public static void Reset() => instance = null;
}

public class AdGo : MonoBehaviour
{
	public bool bannerHidden;
	public void HideBanner() => bannerHidden = true;
}

public class AdmobIntersitialLoader : MonoBehaviour
{
	public int interstitialsShown;
	public void ShowInterstitial() => interstitialsShown++;
}
