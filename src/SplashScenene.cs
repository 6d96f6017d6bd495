/*
 * Sets a 2:3 camera aspect, then loads the Main scene after three seconds.
 */
using UnityEngine;

public class SplashScenene : MonoBehaviour {

	// Use this for initialization
	void Start ()

	{
		Camera.main.aspect=2f/3f;
		Invoke("ChangeScene",3f);
	}
	void ChangeScene() {
		Application.LoadLevel("Main");
	}

}
