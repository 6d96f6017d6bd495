/*
 * GameEnd sets Time.timeScale back to 1, so a paused game runs again, then loads the MiniGamesD
 * scene.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {

    GameObject obj2;
	
   public void GameEnd()
	{
        Time.timeScale = 1;
	    Application.LoadLevel ("MiniGamesD");

	}
}
