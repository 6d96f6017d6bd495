using UnityEngine;

/// <summary>
/// On the "ApplovinListner" object: asks for rewarded videos and, when one was watched, tells the
/// object that asked for it through "OnVideoCompleted".
/// </summary>
public class AppLovinEventListner : MonoBehaviour
{
	public GameObject objselected;

	public void LoadVideo()
	{
		AppLovin.LoadRewardedInterstitial();
	}

	/// <summary>
	/// Called by the plug-in with the name of each event.
	/// </summary>
	void onAppLovinEventReceived(string ev)
	{
		if (ev.Contains("REWARDAPPROVEDINFO") && objselected != null)
		{
			objselected.SendMessage("OnVideoCompleted");
		}
	}
}
