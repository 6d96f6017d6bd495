/*
 * Runs a timed catching round behind a splash screen. StartGame hides the splash, starts Spawn and
 * enables the HatController on "HatSprite". FixedUpdate counts timeLeft down only while the splash
 * is hidden and refreshes the label. Spawn drops ball copies at random x every 1 to 2 seconds
 * until time runs out, then shows the game-over text and the restart button, each after a 2-second
 * wait.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


public class GameControllerScript : MonoBehaviour
{

	private float maxWidth;
	public Camera cam;
	public GameObject ball;
	public float timeLeft;
	public Text timerText;
	public GameObject gameoverText;
	public GameObject restartButton;
	public GameObject splashScreen;
	public GameObject startButton;


	// Use this for initialization
	void Start ()
	{
		
		if (cam == null) {
			cam = Camera.main;

		}

		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 targetWidth = cam.ScreenToWorldPoint (upperCorner);
		maxWidth = targetWidth.x;

		float ballWidth = ball.GetComponent<Renderer> ().bounds.extents.x;
		// Subtracting the ball's half-width keeps spawned copies fully inside the screen
		// horizontally.
		maxWidth = targetWidth.x - ballWidth;//Spawning Area

		UpdateText ();
	}


	void FixedUpdate ()
	{
		// Clamping happens before the decrement, so timeLeft ends each step just below zero, which
		// Mathf.RoundToInt still shows as 0.
		if (timeLeft < 0.0f) {
			timeLeft = 0.0f;

		}
		//START COUNTDOWN once start has hidden the splash
		if (!splashScreen.activeSelf) {
			timeLeft -= Time.deltaTime;
		}

		UpdateText ();
	}

	public void StartGame ()
	{
		splashScreen.SetActive (false);
		startButton.SetActive (false);
		StartCoroutine (Spawn ());// spawning 
		GameObject.Find ("HatSprite").GetComponent<HatController> ().enabled = true;//activate hat Controller
	}

	IEnumerator Spawn ()
	{
		yield return new WaitForSeconds (2.0f);

		while (timeLeft > 0.0f) {
			Vector3 spawnPosition = new Vector3 (Random.Range (-maxWidth, maxWidth), ball.transform.position.y, 0.0f);//spawn position		
			Quaternion spawnRotation = Quaternion.identity;
			Instantiate (ball, spawnPosition, spawnRotation);
			yield return new WaitForSeconds (Random.Range (1.0f, 2.0f));

		}

		yield return new WaitForSeconds (2.0f);
		gameoverText.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		restartButton.SetActive (true);


	}
	void UpdateText ()
	{
		timerText.text = "TimeLeft\n" + Mathf.RoundToInt (timeLeft);
	}
}
