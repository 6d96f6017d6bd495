/*
 * Closes the map dialogue. It re-enables six fixed map buttons and, depending on
 * MiniGameDOScritp.mapCount, one mini-game button, then hides the dialogue and its background.
 */
using UnityEngine;

public class CrossButtonMap : MonoBehaviour
{
		
		public GameObject dialouge;
		public GameObject bg;
		
		public void dialougeClose ()
		{
				// GameObject.Find searches only active objects by name and returns null when none
				// match, which would throw here.
				GameObject.Find ("1Ena").GetComponent<UnityEngine.UI.Button> ().enabled = true;
				GameObject.Find ("2Ena").GetComponent<UnityEngine.UI.Button> ().enabled = true;
				GameObject.Find ("4Ena").GetComponent<UnityEngine.UI.Button> ().enabled = true;
				GameObject.Find ("5Ena").GetComponent<UnityEngine.UI.Button> ().enabled = true;
				GameObject.Find ("MgEna").GetComponent<UnityEngine.UI.Button> ().enabled = true;
				GameObject.Find ("3Ena").GetComponent<UnityEngine.UI.Button> ().enabled = true;
				
				// Only mapCount values 1, 2 and 5 unlock a mini-game button; any other value
				// enables none.
				if (MiniGameDOScritp.mapCount == 1) {
						GameObject.Find ("MiniGamesEn1").GetComponent<UnityEngine.UI.Button> ().enabled = true;
				} else if (MiniGameDOScritp.mapCount == 2) {
						GameObject.Find ("MiniGamesEn2").GetComponent<UnityEngine.UI.Button> ().enabled = true;
				} else if (MiniGameDOScritp.mapCount == 5) {
						GameObject.Find ("MiniGamesEn3").GetComponent<UnityEngine.UI.Button> ().enabled = true;
				}

				dialouge.SetActive (false);
				bg.SetActive (false);
		}
}
