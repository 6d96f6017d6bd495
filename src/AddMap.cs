using UnityEngine;

/// <summary>
/// On the map: shows one interstitial when a level has asked for it through flaginterstitial.
/// </summary>
public class AddMap : MonoBehaviour
{
	public static int count;
	public static bool flaginterstitial;

	void Start()
	{
		if (flaginterstitial)
		{
			// Cleared first so a later visit to the map shows no second ad for the same level.
			flaginterstitial = false;
			GameObject.Find("AdmobLoader").GetComponent<AdmobIntersitialLoader>().ShowInterstitial();
		}
	}
}
