using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Easy to use Rate Us System for IOS &amp; Android
/// 
/// This script was created for easily managing appRater system in your app.
/// Just create an empty game object, attach to it this script, configure and you are ready to go.
/// 
/// How to add this system in your game:
/// 1) Create an empty object, name it "RateManagerSysten";
/// 2) Attach to it this script;
/// </summary>

public class RateManager : MonoBehaviour {
	/// <summary>
	/// Static, so the first request in a session shows the dialog at once and later ones wait for
	/// the timer.
	/// </summary>
	static bool flagfirsttime = true;

	private static float currenttime;



	public static bool flagshowdialogue;

	// Use this for initialization
	void Start () {

		if (flagshowdialogue) {
			ShowRatusDialouge ();
			flagshowdialogue = false;
		}


	}

	public void ShowRatusDialouge(){
		Debug.Log (Time.time);
		// A stored "yes" means the player already chose to rate, so the dialog never shows again.
		if (PlayerPrefs.GetString ("RatedkidDoctor") == "yes") {
			return;
		}

		// Repeat prompts need at least 120 seconds of play time since the last one; Time.time
		// keeps counting across scene loads.
		if (flagfirsttime || ((Time.time - currenttime) >=120)) {

			currenttime = Time.time;
			flagfirsttime = false;
			// The native dialog only exists on Android and iOS; elsewhere the timer still restarts
			// but nothing is shown.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				string title = "Kid Doctor";
				string message = "If you enjoy using " + title + " would you mind taking a moment to rate it? It would not take more than a minute.\n\nThanks for your support!";
				string yes = "RATE";
				string no = "REMIND ME LATER";
				MobileNativeDialog dialog = new MobileNativeDialog (title, message, yes, no);

				dialog.OnComplete += OnDialogClose;
			}
		}

	}

	void OnDialogClose(MNDialogResult result) {
		//parsing result
		switch(result)     {
		case MNDialogResult.YES:

			// Saved before opening the store so the choice persists even if the app is left for
			// the store page.
			PlayerPrefs.SetString ("RatedkidDoctor", "yes");
			PlayerPrefs.Save ();
			string url = "https://play.google.com/store/apps/details?id=com.Company.KidsDocter";
			Application.OpenURL(url);


			Debug.Log("rate clicked");
			break;
		// Declining stores nothing, so the dialog may return after the next 120-second gap.
		case MNDialogResult.NO:
			Debug.Log("No button pressed");
			break;

		}
		Debug.Log("OnDialogClose called ()................ ");
	}
}
