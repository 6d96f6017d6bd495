/*
 * Checks the start-up flow: the splash timing and camera aspect, the menu button's pulse and press
 * scaling, SequenceArr's staggered pop-ins, the Play button's analytics, tap blocking and faded
 * load of Map, and that AutoFade ignores a second load while one is running. Each target scene is
 * registered with Host before anything loads it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityPlayer;
using Xunit;

/// <summary>The splash and the main menu.</summary>
public class StartTests : GameTest
{
	[Fact]
	public void Splash_loads_main_after_three_seconds_with_a_two_by_three_camera()
	{
		// Main must be registered so the splash has a scene to load.
		Host.Register("Main", () => MainCamera());
		Scene("Splash", () => { MainCamera(); Obj("splash", typeof(SplashScenene)); });

		Host.Run(2.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Equal(2f / 3f, Camera.main.aspect, 4);
		Host.Run(0.2f);
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void Play_button_pulses_and_shrinks_while_pressed()
	{
		GameObject button = null;
		Scene("Main", () => { MainCamera(); button = Obj("playbtn1", typeof(BoxCollider2D), typeof(MenuScene)); });

		float min = 1, max = 0, last = 1;
		int growing = 0;
		for (int i = 0; i < 100; i++)
		{
			Host.Step();
			float scale = button.transform.localScale.x;
			min = Mathf.Min(min, scale);
			max = Mathf.Max(max, scale);
			// From the second cycle on, the button still grows back over several frames, not in one.
			if (i >= 50 && scale > last && scale < 0.95f) growing++;
			last = scale;
		}
		Assert.Equal(0.75f, min, 3);
		Assert.Equal(1f, max, 3);
		Assert.True(growing > 5);

		Host.Press(button.transform.position);
		Host.Run(0.4f);
		// While held, the button settles at 0.8.
		Assert.Equal(0.8f, button.transform.localScale.x, 3);

		Host.Release(button.transform.position);
		// Release jumps it straight back to about 1, and the pulse then shrinks it again.
		Assert.Equal(1f, button.transform.localScale.x, 1);
		Host.Run(0.3f);
		Assert.InRange(button.transform.localScale.x, 0.75f, 0.9f);
	}

	[Fact]
	public void SequenceArr_pops_its_objects_in_half_a_second_apart_with_their_sound()
	{
		var items = new List<GameObject>();
		Scene("Main", () =>
		{
			MainCamera();
			for (int i = 0; i < 3; i++) items.Add(Obj("pop" + i, typeof(AudioSource), typeof(MenuScene)));
			Obj("sequence", typeof(SequenceArr)).GetComponent<SequenceArr>().SequenceList = items;
		});

		Host.Step();
		// After the first step every item is hidden at scale zero.
		Assert.All(items, o => Assert.True(o.transform.localScale == Vector3.zero));
		Host.Run(0.8f);
		// The first item pops in with its sound by 0.8 s, and each later item follows 0.5 s after
		// the one before.
		Assert.True(items[0].transform.localScale == Vector3.one);
		Assert.True(items[0].GetComponent<AudioSource>().isPlaying);
		Assert.True(items[1].transform.localScale == Vector3.zero);
		Assert.False(items[1].GetComponent<AudioSource>().isPlaying);
		Host.Run(0.5f);
		Assert.True(items[1].transform.localScale == Vector3.one);
		Assert.True(items[2].transform.localScale == Vector3.zero);
		Host.Run(0.5f);
		Assert.True(items[2].transform.localScale == Vector3.one);
	}

	[Fact]
	public void Play_logs_resets_the_map_count_blocks_a_second_tap_and_fades_to_the_map()
	{
		GameObject play = null;
		Host.Register("Map", () => MainCamera());
		Scene("Main", () => { MainCamera(); play = Obj("play-button", typeof(BoxCollider2D), typeof(AudioSource), typeof(Play)); });
		// A non-zero count shows that Play resets it.
		AddMap.count = 3;

		Host.Tap(play);
		Host.Tap(play);
		// Two taps log only one event, so the second tap is ignored.
		Assert.Equal(new[] { "MM_Play_btn" }, FlurryAnalyticsManager.getInstance().events);
		Assert.Equal(0, AddMap.count);
		Assert.Equal(0.8f, play.transform.localScale.x, 3);
		// The level does not change at once; the fade loads Map within a second.
		Assert.Equal("Main", Application.loadedLevelName);

		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Map", 1f));
		Assert.NotNull(GameObject.Find("AutoFade"));
		Host.Run(0.6f);
		// The AutoFade object removes itself 0.6 s after Map loads.
		Assert.Null(GameObject.Find("AutoFade"));
	}

	[Fact]
	public void A_second_fade_while_one_runs_is_ignored()
	{
		Host.Register("Map", () => MainCamera());
		Host.Register("Level1", () => MainCamera());
		Scene("Main", () => MainCamera());

		AutoFade.LoadLevel("Map", 0.7f, 0.5f, Color.black);
		// Called while the first fade is still running, this load of Level1 is dropped, so the
		// scene ends up as Map.
		AutoFade.LoadLevel("Level1", 0.7f, 0.5f, Color.black);
		Host.Run(2f);
		Assert.Equal("Map", Application.loadedLevelName);
	}
}
