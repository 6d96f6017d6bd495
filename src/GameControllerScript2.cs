/*
 * Runs a countdown round that starts with the scene. FixedUpdate lowers timeLeft and refreshes the
 * label, and Spawn drops a ball copy every 3 seconds while time remains. Once timeLeft is at or
 * below zero, Update starts Wait, which disables the Pause and Resume buttons, then shows game
 * over and then the reset button, a second apart. BasketMoveScript reads and changes timeLeft
 * directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class GameControllerScript2 : MonoBehaviour
{

	private float maxWidth;
	public Camera cam;
	public GameObject ball;
	public float timeLeft;
	public Text timerText;
	public GameObject gameOver;
	public GameObject resetButton;

	// Use this for initialization
	void Start ()
	{

		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 targetWidth = Camera.main.ScreenToWorldPoint (upperCorner);
		maxWidth = targetWidth.x; 

		StartCoroutine (Spawn ());


		UpdateText ();
	}


	// Update is called once per frame
	void Update ()
	{
		// This holds on every frame after time runs out, so a new Wait coroutine starts on each of
		// those frames.
		if (timeLeft <= 0) {
			StartCoroutine(	Wait());
		}

	}


	void FixedUpdate ()
	{
		if (timeLeft < 0) {
			timeLeft = 0;

		}
		//START COUNTDOWN 
		timeLeft -= Time.deltaTime;

		UpdateText ();
	}

	IEnumerator Spawn ()
	{
		
		while (timeLeft > 0) {
			Vector3 spawnPosition = new Vector3 (UnityEngine.Random.Range (-maxWidth, maxWidth), ball.transform.position.y, 0.0f);		
			Quaternion spawnRotation = Quaternion.identity;
			Instantiate (ball, spawnPosition, spawnRotation);
			yield return new WaitForSeconds (3.0f);

		}


	}

	void UpdateText ()
	{
		timerText.text = "TimeLeft\n" + Mathf.RoundToInt (timeLeft);
	}

	IEnumerator Wait ()
	{
		GameObject.Find ("Pause").GetComponent <Button>().enabled = false;
		GameObject.Find ("Resume").GetComponent <Button>().enabled = false;
		yield return new WaitForSeconds (1.0f);
		gameOver.SetActive (true);
		yield return new WaitForSeconds (1.0f);
		resetButton.SetActive (true);

	}

}
