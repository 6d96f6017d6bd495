/*
 * Menu behaviour built on the cocos2d ActionManager; every instance sets the main camera aspect to
 * 2:3. The object named playbtn1 pulses in scale, shrinks while pressed and resumes pulsing on
 * release. PlayAction lets SequenceArr pop an object in after a delay, with a sound.
 */
using UnityEngine;
using System;
using cocos2d;

public class MenuScene : ActionManager {

	private static float delay = 0;
	
	// Use this for initialization
	void Start () {
		
		Camera.main.aspect = (2f/3f);

		if (gameObject.name.Equals ("santa_button")) {
		}

		if (gameObject.name.Equals ("txt")) {	
		}

		if (gameObject.name.Equals ("playbtn")) {	
		}

		if (gameObject.name.Equals ("playbtn1")) {
			// Scales to 0.75 and back to 1 over 0.5 s each, a 1 s cycle repeated forever.
			AddAction(new cocos2d.RepeateForever(new Sequence(
				new ScaleTo(new Vector3(0.75f,0.75f,1),0.5f),
				new ScaleTo(Vector3.one,0.5f))));
		}


	}

	void PlayAction(float d) {
		AddAction (new cocos2d.Sequence (
			new Delay(d),
			new CallFunc("PlayPopupSound"),
			new ScaleTo(Vector3.one,0.2f) ));
	}

	private void PlayPopupSound() {
		GetComponent<AudioSource> ().Play ();
	}

	void ChangeScene() {
		print ("chaging scene here.........");
		// Reloads the scene that is currently loaded.
		Application.LoadLevel (Application.loadedLevelName);
	}

	void Update() {
		UpdateActions ();
	}

	void OnMouseDown() {
		if (gameObject.name.Equals ("playbtn1")) {
			ClearAllActions();
			transform.localScale = new Vector2(0.8f,0.8f);
		}
	}

	void OnMouseUp() {
		if (gameObject.name.Equals ("playbtn1")) {
			transform.localScale = Vector2.one;
			AddAction(new cocos2d.RepeateForever(new Sequence(
				new ScaleTo(new Vector3(0.75f,0.75f,1),0.5f),
				new ScaleTo(Vector3.one,0.5f))));
		}
	}
}
