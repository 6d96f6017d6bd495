/*
 * On start, creates one copy of ball at a random x across the full screen width, at the ball's own
 * y. The coroutine then waits 0.5 to 1 second and ends without spawning again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameControllerScript1 : MonoBehaviour
{

	private float maxWidth;
	public Camera cam;
	public GameObject ball;

	// Use this for initialization
	void Start ()
	{

		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 targetWidth = Camera.main.ScreenToWorldPoint (upperCorner);
		maxWidth = targetWidth.x;

		StartCoroutine (Spawn ());
	}

	void FixedUpdate ()
	{
	}

	IEnumerator Spawn ()
	{
		
		Vector3 spawnPosition = new Vector3 (UnityEngine.Random.Range (-maxWidth, maxWidth), ball.transform.position.y, 0.0f);		
		Quaternion spawnRotation = Quaternion.identity;
		Instantiate (ball, spawnPosition, spawnRotation);
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.50f, 1.0f));


	}
}
