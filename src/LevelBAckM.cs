/*
 * Back loads the scene named MiniGamesD and can be called from a UI button event.
 */
using UnityEngine;

public class LevelBAckM : MonoBehaviour
{
	public void Back()
	{
		Application.LoadLevel("MiniGamesD");
	}
}
