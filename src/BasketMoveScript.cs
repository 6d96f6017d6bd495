/*
 * Drives the player's basket: each frame it follows the pointer horizontally at a fixed height,
 * clamped so the whole sprite stays on screen, and pressing Escape freezes time and shows the quit
 * panel. Trigger contacts with falling items add score, add or remove seconds on the
 * GameControllerScript2 of the "GameController" object, and spawn burst and label effects. After
 * the first scoring catch, Update copies count into scoreP and calls GiveStars, which turns every
 * 400 points into one star saved in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class BasketMoveScript : MonoBehaviour
{
	public GameObject quit;
	public GameObject bG;

	public GameObject PlusText;
	public GameObject minusText;
	public GameObject score;
	public GameObject score100;
	public GameObject dtext;


	public GameObject Brown;
	public GameObject Brown1;
	public GameObject Brown2;

	public GameObject red;
	public GameObject red1;
	public GameObject red2;

	public GameObject green;
	public GameObject green1;
	public GameObject green2;

	private float maxWidth;
	public int count = 0;
	public Text scoreP;
	/// <summary>
	/// Rises by 400 after each award, so stars come at 400, 800, 1200 and so on.
	/// </summary>
	private int scorecheck = 400;//for updating star count check 

	private bool scored;

	private bool drag = false;
	private AudioSource[] sounds;
	private AudioSource fruitSound;
	private AudioSource timeSound;

	void OnMouseDown ()
	{
		drag = true;
	}

	void OnMouseUp ()
	{
		drag = false;
	}

	void Start ()
	{
		// Needs at least two AudioSource components on this object, in inspector order: index 0
		// plays for time pickups and index 1 for every other catch.
		sounds = GetComponents<AudioSource> ();
		timeSound = sounds [0];
		fruitSound = sounds [1];

		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 targetWidth = Camera.main.ScreenToWorldPoint (upperCorner);
		maxWidth = targetWidth.x;

		// extents.x is half the renderer width, so a right edge at world x 5 with extents 0.5
		// gives maxWidth 4.5 and an allowed range of -4.5 to 4.5.
		float basketWidth = GetComponent<Renderer> ().bounds.extents.x;

		maxWidth = targetWidth.x - basketWidth;
	}

	void Update ()
	{
		// scored is set on the first scoring catch and never cleared, so after that the score and
		// star check run every frame.
		if (scored) {
			scoreP.text = count.ToString ();	
			GiveStars ();

		}
		Vector3 target = Camera.main.ScreenToWorldPoint (Input.mousePosition);//convert to world point 
		Vector3 targetPos = new Vector3 (target.x, 0.0f, 0.0f);
		gameObject.transform.position = new Vector3 (targetPos.x - maxWidth, -2.8f, 0.0f);

		// Pointer positions past either edge leave the basket pinned at that edge, always at y
		// -2.8.
		float clampedX = Mathf.Clamp (targetPos.x, -maxWidth, maxWidth);

		targetPos = new Vector3 (clampedX, targetPos.y, targetPos.z);
		gameObject.transform.position = new Vector3 (targetPos.x, -2.8f, 0.0f);

		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			// A zero timeScale stops FixedUpdate and scaled WaitForSeconds, so the countdown and
			// spawning freeze while the quit panel is up.
			Time.timeScale = 0;

			bG.SetActive (true);//fades bg	
			GameObject.Find ("Pause").GetComponent <Button>().enabled = false;
			GameObject.Find ("Resume").GetComponent <Button>().enabled = false;
			quit.SetActive (true);
		}
	}

	void GiveStars ()
	{

		bool starup = false; //just to check for conditions
		// Gives at most one star per call, but Update calls it every frame. For example, count 440
		// against 400 awards one star and moves the check to 800.
		if (count >= scorecheck) {
			starup = true;
			scorecheck += 400;//for setting a limit to update star 	
		}

		if (starup == true) {
			starup = false;
			Debug.Log ("updating stars");
			// A missing "stars" key reads as 0, so the first award stores 1.
			int s = PlayerPrefs.GetInt ("stars");//load stars earned
			s += 1;
			PlayerPrefs.SetInt ("stars", s);
			PlayerPrefs.Save ();
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// Kinematic items are ignored. This lookup needs every object entering the trigger to
		// carry a Rigidbody2D.
		if (other.GetComponent <Rigidbody2D> ().isKinematic) {
			return;
		}	
		float timeLeft = GameObject.Find ("GameController").GetComponent<GameControllerScript2> ().timeLeft;
		// A time catch counts only while the clock is positive and adds 3 seconds, so 10.2 becomes
		// 13.2.
		if (other.tag == "Time" && timeLeft > 0) {//for time effect 
			timeSound.Play ();
			other.GetComponent<Rigidbody2D> ().gravityScale = 5;
			GameObject.Find ("GameController").GetComponent<GameControllerScript2> ().timeLeft += 3;
			Instantiate (PlusText, gameObject.transform.position, Quaternion.identity);



		}
		if (other.tag == "Poop") {
			fruitSound.Play ();
			Instantiate (Brown, other.transform.position, Quaternion.identity);
			Instantiate (Brown1, other.transform.position, Quaternion.identity);
			Instantiate (Brown2, other.transform.position, Quaternion.identity);

			other.GetComponent<Rigidbody2D> ().gravityScale = 5;
			// The 5-second penalty applies whatever the clock shows; a result below zero is set
			// back to 0 by GameControllerScript2.FixedUpdate.
			GameObject.Find ("GameController").GetComponent<GameControllerScript2> ().timeLeft -= 5;
			Instantiate (minusText, gameObject.transform.position, Quaternion.identity);
		}

		// Apples and cherries give 40 points with red bursts, while gems give 100 with green
		// bursts and the score100 label.
		if (other.tag == "Apple") {
			
			fruitSound.Play ();
			scored = true;
			count += 40;		
			other.GetComponent<Rigidbody2D> ().gravityScale = 5;
			Instantiate (red, other.transform.position, Quaternion.identity);
			Instantiate (red1, other.transform.position, Quaternion.identity);
			Instantiate (red2, other.transform.position, Quaternion.identity);

			Instantiate (score, gameObject.transform.position, Quaternion.identity);
		}
		if (other.tag == "Gem") {
			fruitSound.Play ();

			other.GetComponent<Rigidbody2D> ().gravityScale = 5;
			scored = true;
			count += 100;	
			Instantiate (green, other.transform.position, Quaternion.identity);
			Instantiate (green1, other.transform.position, Quaternion.identity);
			Instantiate (green2, other.transform.position, Quaternion.identity);

			Instantiate (score100, gameObject.transform.position, Quaternion.identity);
		}

		if (other.tag == "Cherry") {
			fruitSound.Play ();

			other.GetComponent<Rigidbody2D> ().gravityScale = 5;
			scored = true;
			count += 40;	
			Instantiate (red, other.transform.position, Quaternion.identity);
			Instantiate (red1, other.transform.position, Quaternion.identity);
			Instantiate (red2, other.transform.position, Quaternion.identity);


			Instantiate (score, gameObject.transform.position, Quaternion.identity);



		}
	}
}
