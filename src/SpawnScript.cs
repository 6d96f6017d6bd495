/*
 * Endlessly spawns copies of fruit at random x positions across the screen width, at the prefab's
 * own height, every one to two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SpawnScript : MonoBehaviour {

	public GameObject fruit;
	float maxWidth;
	public Text timer;
	float timeLeft;
	// Use this for initialization
	void Start () {
		Vector3 topCorner = new Vector3 (Screen.width, Screen.height, 0);
		Vector3 topCornerPoint = Camera.main.ScreenToWorldPoint (topCorner);

		// The right screen edge in world units; spawning uses the range -maxWidth to maxWidth, so
		// it matches the screen only when the camera is centred on x 0.
		maxWidth = topCornerPoint.x;

		StartCoroutine (Spawn ());
	}
	void FixedUpdate()
	{
	}

	
	// Update is called once per frame
	void Update () {


	}
	IEnumerator Spawn ()
	{
				while (true) {
						Vector3 spawnPosition = new Vector3(Random.Range(-maxWidth, maxWidth), fruit.transform.position.y, 0.0f);
						Quaternion spawnRotation = Quaternion.identity;

						Instantiate(fruit, spawnPosition, spawnRotation);

						yield return new WaitForSeconds(Random.Range(1.0f,2.0f));
				}
		
	}



}
