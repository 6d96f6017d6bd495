// The start: does the Unity player's part for the first scenes. It registers the splash, "Main"
// and "Map" scenes with the few objects each needs, loads the splash, runs 3.5 s, taps the play
// button, runs until the fade has loaded the map, and prints what it sees.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;

static class Program
{
	/// <summary>
	/// Each scene's build makes its own camera because Host.Load destroys every root object that
	/// isn't kept; the tag lets Camera.main find it, and z -10 keeps it in front of the objects at
	/// z 0.
	/// </summary>
	static GameObject MainCamera()
	{
		var cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		cam.transform.position = new Vector3(0, 0, -10);
		return cam;
	}

	static void Main()
	{
		// Register only stores the builder; nothing is created until Host.Load runs it.
		Host.Register("Splash", () =>
		{
			MainCamera();
			new GameObject("splash", typeof(SplashScenene));
		});
		Host.Register("Main", () =>
		{
			MainCamera();
			var pulse = new GameObject("playbtn1", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(MenuScene));
			pulse.transform.position = new Vector3(0, 2, 0);
			var play = new GameObject("play-button", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(Play));
			play.transform.position = new Vector3(0, -1, 0);
		});
		Host.Register("Map", () =>
		{
			MainCamera();
			var home = new GameObject("home_button", typeof(RectTransform), typeof(Image), typeof(Button), typeof(AudioSource), typeof(MapToHome));
			// The button starts disabled; the last line reports whether anything in the scene has
			// enabled it after 0.6 s.
			home.GetComponent<Button>().enabled = false;
			home.GetComponent<Button>().onClick.AddListener(home.GetComponent<MapToHome>().Home);
		});

		Host.Load("Splash");
		Say($"scene {Application.loadedLevelName}");
		Host.Run(0.1f);
		Say($"camera aspect {Camera.main.aspect:F3} (2:3)");
		// RunUntil returns false rather than failing when the time runs out, so the next line
		// prints whichever scene is actually loaded.
		Host.RunUntil(() => Application.loadedLevelName == "Main", 3.5f);
		Say($"scene {Application.loadedLevelName}");
		Host.Run(0.25f);
		Say($"playbtn1 pulses: scale {GameObject.Find("playbtn1").transform.localScale.x:F2}");
		Host.Run(0.5f);
		Say($"playbtn1 pulses: scale {GameObject.Find("playbtn1").transform.localScale.x:F2}");

		GameObject button = GameObject.Find("play-button");
		// Tap steps two frames, one to deliver the press and one for the release, at the button's
		// position.
		Host.Tap(button);
		Say($"tapped play-button: scale {button.transform.localScale.x:F2}, sound playing {button.GetComponent<AudioSource>().isPlaying}, collider enabled {button.GetComponent<BoxCollider2D>().enabled}");
		Host.Run(0.35f);
		// The fader is kept across the load, so it is still found here; it destroys itself after
		// fading back in, so Find returns null in the last line.
		Say($"fading out: cover alpha {GameObject.Find("AutoFade").GetComponent<AutoFade>().m_Color.a:F2}");
		Host.RunUntil(() => Application.loadedLevelName == "Map", 2f);
		Say($"scene {Application.loadedLevelName}");
		Host.Run(0.6f);
		Say($"home button usable: {GameObject.Find("home_button").GetComponent<Button>().enabled}; fade finished: {GameObject.Find("AutoFade") == null}");
	}

	/// <summary>
	/// Time.time grows by 0.02 per step at time scale 1; for example, Run(0.1f) steps ceil(4.999) =
	/// 5 frames and shows 0.10s.
	/// </summary>
	static void Say(string line) => Console.WriteLine($"[{Time.time,5:F2}s] {line}");
}
