/*
 * Drives each mini-game, pause script and the action and tween libraries through the simulated
 * Host, stepping or running time and then asserting positions, counts, visibility, time scale or
 * saved prefs. Most tests build their scene in a Scene callback, then press, move or tap through
 * Host. The basket tests share one setup, BasketGame, which stores its key objects in fields for
 * the assertions. The action tests use Actor to get a stepped MenuScene, then queue actions on it
 * and sample the transform over time.
 */
using System.Collections.Generic;
using cocos2d;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

/// <summary>The mini-games, pause, DeletePref and the action and tween libraries.</summary>
public class MiniGameTests : GameTest
{
	[Fact]
	public void Catch_game_spawns_while_time_is_left_then_shows_game_over_and_restart()
	{
		// Filled inside the Scene callback so the assertions after it can reach the objects.
		GameObject hat = null, splash = null, start = null, over = null, restart = null;
		Text timer = null;
		Scene("CatchGame", () =>
		{
			MainCamera();
			var ball = Prefab("ball", typeof(SpriteRenderer));
			ball.transform.position = new Vector3(0, 6, 0);
			hat = Obj("HatSprite", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(HatController));
			hat.GetComponent<SpriteRenderer>().sprite = new Sprite("hat", new Vector2(2, 1));
			hat.GetComponent<Rigidbody2D>().isKinematic = true;
			hat.GetComponent<HatController>().enabled = false;
			var gc = Obj("controller", typeof(GameControllerScript)).GetComponent<GameControllerScript>();
			gc.timeLeft = 6; gc.ball = ball; gc.timerText = timer = new GameObject("timer", typeof(Text)).GetComponent<Text>();
			gc.gameoverText = over = Inactive(Obj("game over")); gc.restartButton = restart = Inactive(Obj("restart"));
			gc.splashScreen = splash = Obj("splash");
			gc.startButton = start = UiButton("start");
			OnClick(start, gc.StartGame);
		});
		// Three seconds pass before Start is clicked, and the timer must still read 6, so the
		// countdown only starts with StartGame.
		Host.Run(3f);
		Assert.Equal("TimeLeft\n6", timer.text);

		Host.Click(start);
		Assert.False(splash.activeSelf || start.activeSelf);
		Assert.True(hat.GetComponent<HatController>().enabled);
		Host.Move(new Vector2(1, 0));
		Host.Step();
		Assert.True(hat.transform.position == new Vector3(1, -2.426f, 0));
		Host.Move(new Vector2(30, 0));
		Host.Step();
		// The hat is asked to go to x=30 but is expected to stop at 10/3 - 1 ≈ 2.333, which is
		// 10/3 less half of the 2-unit-wide hat sprite set above.
		Assert.Equal(10f / 3 - 1, hat.transform.position.x, 3);

		// Just over two seconds after the start, exactly one ball has been spawned.
		Host.Run(2.05f);
		Assert.Equal(1, CountNamed("ball(Clone)"));
		Host.Run(4f);
		int spawned = CountNamed("ball(Clone)");
		// A range rather than an exact count is expected for the next four seconds of spawning.
		Assert.InRange(spawned, 2, 5);
		Assert.False(over.activeSelf);
		// Once restart appears, the clone count must equal the count taken before, so spawning has
		// stopped and no ball was added after game over.
		Assert.True(Host.RunUntil(() => restart.activeSelf, 7f));
		Assert.Equal(spawned, CountNamed("ball(Clone)"));
		Assert.True(over.activeSelf);
		Assert.Equal("TimeLeft\n0", timer.text);
	}

	/// <summary>
	/// Set by BasketGame and read by the basket tests; each test builds a fresh scene, so they hold
	/// that test's objects.
	/// </summary>
	GameObject basket, gameOver, reset, quit, pauseBg;
	GameControllerScript2 controller;

	/// <summary>
	/// Builds the Fruits scene with a basket, controller and pause buttons, and sets the
	/// controller's clock to time seconds; more runs inside the same scene callback so callers can
	/// add objects before the first frame.
	/// </summary>
	void BasketGame(float time, System.Action more = null)
	{
		Scene("Fruits", () =>
		{
			MainCamera();
			var fx = Prefab("fx");
			controller = Obj("GameController", typeof(GameControllerScript2)).GetComponent<GameControllerScript2>();
			controller.timeLeft = time;
			controller.ball = Prefab("apple");
			controller.timerText = new GameObject("timer", typeof(Text)).GetComponent<Text>();
			controller.gameOver = gameOver = Inactive(Obj("game over"));
			controller.resetButton = reset = Inactive(Obj("reset"));
			UiButton("Pause"); UiButton("Resume");
			// The two AudioSources are told apart by index: the assertions expect [1] to play on
			// an Apple catch and [0] on a Time catch.
			basket = Obj("basket", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(AudioSource), typeof(BasketMoveScript));
			basket.GetComponent<BoxCollider2D>().isTrigger = true;
			var b = basket.GetComponent<BasketMoveScript>();
			b.quit = quit = Inactive(Obj("quit")); b.bG = pauseBg = Inactive(Obj("bg"));
			// Every effect and prefab slot points at the one fx prefab, so any catch can spawn its
			// effect without extra setup.
			b.PlusText = b.minusText = b.score = b.score100 = b.dtext = fx;
			b.Brown = b.Brown1 = b.Brown2 = b.red = b.red1 = b.red2 = b.green = b.green1 = b.green2 = fx;
			b.scoreP = new GameObject("score", typeof(Text)).GetComponent<Text>();
			more?.Invoke();
		});
		// Puts pointer input at the origin before any test moves it; the basket is then expected
		// at (0, -2.8).
		Host.Move(Vector2.zero);
	}

	/// <summary>
	/// Places a tagged item just above the basket and runs 0.5 s so it falls into the basket's
	/// trigger and is handled; each call therefore also takes 0.5 s off the controller's clock.
	/// </summary>
	GameObject Drop(string tag)
	{
		var item = Obj(tag, new Vector3(0, -1.5f, 0), typeof(BoxCollider2D), typeof(Rigidbody2D));
		item.tag = tag;
		Host.Run(0.5f);
		return item;
	}

	[Fact]
	public void Basket_game_scores_caught_items_and_changes_the_time()
	{
		BasketGame(30);
		Assert.True(basket.transform.position == new Vector3(0, -2.8f, 0));
		GameObject apple = Drop("Apple");
		// An Apple is worth 40.
		Assert.Equal(40, basket.GetComponent<BasketMoveScript>().count);
		// A caught item gets gravityScale 5.
		Assert.Equal(5f, apple.GetComponent<Rigidbody2D>().gravityScale);
		Assert.True(basket.GetComponents<AudioSource>()[1].isPlaying);
		Drop("Cherry");
		Drop("Gem");
		// After an Apple, a Cherry and a Gem the total is 180, and the score Text shows the same
		// number.
		Assert.Equal(180, basket.GetComponent<BasketMoveScript>().count);
		Assert.Equal("180", GameObject.Find("score").GetComponent<Text>().text);

		float before = controller.timeLeft;
		Drop("Time");
		// A Time item adds 3 seconds; the 0.5 s spent inside Drop is subtracted, giving before +
		// 2.5.
		Assert.Equal(before + 3 - 0.5f, controller.timeLeft, 1);
		Assert.True(basket.GetComponents<AudioSource>()[0].isPlaying);
		Drop("Poop");
		// A Poop item takes 2 seconds; the two Drops since before cost 1 s of clock, giving before
		// - 3.
		Assert.Equal(before - 2 - 1f, controller.timeLeft, 1);

		// An item already handled (kinematic) scores nothing.
		var held = Obj("Gem", new Vector3(0, -2.8f, 0), typeof(BoxCollider2D), typeof(Rigidbody2D));
		held.tag = "Gem";
		held.GetComponent<Rigidbody2D>().isKinematic = true;
		// One step is enough for the trigger to fire; the count must still be 180.
		Host.Step();
		Assert.Equal(180, basket.GetComponent<BasketMoveScript>().count);

		// Escape goes through the basket's own handler: it freezes time, shows quit and the
		// background, and disables the Pause button.
		Host.KeyDown(KeyCode.Escape);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(quit.activeSelf && pauseBg.activeSelf);
		Assert.False(GameObject.Find("Pause").GetComponent<Button>().enabled);
	}

	[Fact]
	public void Every_400_points_saves_a_star()
	{
		// 60 seconds is enough clock for nine Drops of 0.5 s each.
		BasketGame(60);
		for (int i = 0; i < 3; i++) Drop("Gem");
		// Three Gems and an Apple stay under 400 points, so no star is saved yet; the fourth Gem
		// crosses 400.
		Drop("Apple");
		Assert.Equal(0, PlayerPrefs.GetInt("stars"));
		Drop("Gem");
		Assert.Equal(1, PlayerPrefs.GetInt("stars"));
		// Three more Gems stay under 800, and the next Gem crosses it, giving a second star.
		for (int i = 0; i < 3; i++) Drop("Gem");
		Assert.Equal(1, PlayerPrefs.GetInt("stars"));
		Drop("Gem");
		Assert.Equal(2, PlayerPrefs.GetInt("stars"));
	}

	[Fact]
	public void When_the_basket_time_runs_out_game_over_and_reset_appear()
	{
		BasketGame(1);
		// With one second on the clock, 2.1 s is past time-out.
		Host.Run(2.1f);
		Assert.True(gameOver.activeSelf);
		// Reset appears a second after game over, not at the same time, and Resume is disabled
		// meanwhile.
		Assert.False(reset.activeSelf);
		Assert.False(GameObject.Find("Resume").GetComponent<Button>().enabled);
		Host.Run(1f);
		Assert.True(reset.activeSelf);
		// Only one apple spawned in the one-second game.
		Assert.Equal(1, CountNamed("apple(Clone)"));
	}

	[Fact]
	public void Spawners_drop_copies_the_floor_removes_them_and_flies_hover()
	{
		GameObject fly = null;
		Scene("Fruits", () =>
		{
			MainCamera();
			var fruit = Prefab("fruit", typeof(BoxCollider2D), typeof(Rigidbody2D));
			fruit.transform.position = new Vector3(0, 4, 0);
			Obj("spawner", typeof(SpawnScript)).GetComponent<SpawnScript>().fruit = fruit;
			var ball = Prefab("ball", typeof(BoxCollider2D), typeof(Rigidbody2D));
			ball.transform.position = new Vector3(0, 4, 0);
			Obj("once", typeof(GameControllerScript1)).GetComponent<GameControllerScript1>().ball = ball;
			var floor = Obj("floor", new Vector3(0, -7, 0), typeof(BoxCollider2D), typeof(DestroyerScript)).GetComponent<BoxCollider2D>();
			floor.size = new Vector2(20, 1);
			floor.isTrigger = true;
			fly = Obj("fly", new Vector3(1, 1, 0), typeof(FlyScript));
		});
		// A single step is enough for both spawners to create their first copy.
		Host.Step();
		Assert.Equal(1, CountNamed("fruit(Clone)"));
		Assert.Equal(1, CountNamed("ball(Clone)"));
		var first = GameObject.Find("fruit(Clone)");
		// The spawn x stays within ±10/3, and y keeps the prefab's 4.
		Assert.InRange(first.transform.position.x, -10f / 3, 10f / 3);
		Assert.Equal(4f, first.transform.position.y, 1);

		float farthest = 0;
		// Over 110 steps this records how far the fly ever gets from its starting point (1, 1).
		for (int i = 0; i < 110; i++) { Host.Step(); farthest = Mathf.Max(farthest, (fly.transform.position - new Vector3(1, 1, 0)).magnitude); }
		Assert.InRange(farthest, 0.05f, 0.23f);
		// The first fruit and the ball have reached the floor trigger at y=-7 and been destroyed,
		// while the spawner has gone on adding fruit; the ball spawner has not made another.
		Assert.InRange(CountNamed("fruit(Clone)"), 1, 2);
		Assert.True(first == null);
		Assert.Equal(0, CountNamed("ball(Clone)"));

		// With FlyScript disabled the fly stays where it is, so the hovering comes only from that
		// script.
		fly.GetComponent<FlyScript>().enabled = false;
		Vector3 at = fly.transform.position;
		Host.Run(0.5f);
		Assert.True(fly.transform.position == at);
	}

	[Fact]
	public void A_tap_lifts_the_bird_an_obstacle_kills_it_and_the_dead_zone_pauses()
	{
		GameObject bird = null, obstacle = null, dead = null;
		Scene("Bird", () =>
		{
			MainCamera();
			bird = Obj("bird", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(Animator), typeof(BridControlScript));
			bird.tag = "Player";
			bird.GetComponent<BoxCollider2D>().isTrigger = true;
			Obj("ceiling", new Vector3(0, 4.5f, 0), typeof(BoxCollider2D), typeof(ColliderUpperScript)).GetComponent<BoxCollider2D>().size = new Vector2(10, 1);
			obstacle = Obj("pipe", new Vector3(3, 0, 0), typeof(BoxCollider2D), typeof(cllide));
			obstacle.GetComponent<cllide>().dead = new Sprite("dead bird");
			obstacle.GetComponent<cllide>().explosion = Prefab("explosion").transform;
			var zone = Obj("dead zone", new Vector3(0, -6, 0), typeof(BoxCollider2D), typeof(DeadBirdScript)).GetComponent<BoxCollider2D>();
			zone.size = new Vector2(10, 1);
			zone.isTrigger = true;
		});
		// After 0.3 s gravity has pulled the bird below its start at y=0.
		Host.Run(0.3f);
		Assert.True(bird.transform.position.y < 0);
		float y = bird.transform.position.y;
		// A tap away from the bird (at x=-3) still lifts it, so the input is not tied to touching
		// the bird.
		Host.Press(new Vector2(-3, 0));
		Host.Release(new Vector2(-3, 0));
		Host.Run(0.1f);
		Assert.True(bird.transform.position.y > y);

		Host.Run(0.5f);
		// The bird is placed on the pipe with zero velocity so the next step's contact comes from
		// the overlap alone.
		bird.transform.position = obstacle.transform.position;
		bird.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		Host.Step();
		Assert.Equal("dead bird", bird.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(bird.GetComponent<BridControlScript>().enabled || bird.GetComponent<Animator>().enabled);
		// The collider stops being a trigger on death, and one explosion is spawned.
		Assert.False(bird.GetComponent<Collider2D>().isTrigger);
		Assert.Equal(1, CountNamed("explosion(Clone)"));
		// After death a press no longer lifts the bird; it keeps falling.
		Host.Press(new Vector2(-3, 0));
		Assert.True(bird.GetComponent<Rigidbody2D>().velocity.y < 0);
		Host.Release(new Vector2(-3, 0));

		// The bird falls to the dead zone at y=-6, which sets timeScale to 0 within three seconds.
		Assert.True(Host.RunUntil(() => Time.timeScale == 0, 3f));
		Assert.True(bird.transform.position.y < -4.9f);
	}

	[Fact]
	public void Pause_buttons_show_their_dialog_and_freeze_time()
	{
		// dialog and bg are shared by all three pause scripts, so each pass resets them first.
		GameObject dialog = null, bg = null, button = null, game = null, plain = null, hat = null;
		BasketGame(30, () =>
		{
			hat = Obj("HatSprite", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(HatController));
			hat.GetComponent<Rigidbody2D>().isKinematic = true;
			dialog = Inactive(Obj("dialog")); bg = Inactive(Obj("bg"));
			button = UiButton("pause", typeof(PauseButtonScipt));
			button.GetComponent<PauseButtonScipt>().dialouge = dialog; button.GetComponent<PauseButtonScipt>().bg = bg;
			OnClick(button, button.GetComponent<PauseButtonScipt>().GamePause);
			game = UiButton("pause2", typeof(PauseGameScript));
			game.GetComponent<PauseGameScript>().pasue = dialog; game.GetComponent<PauseGameScript>().bG = bg;
			OnClick(game, game.GetComponent<PauseGameScript>().PauseG);
			plain = UiButton("pause3", typeof(PauseScript));
			plain.GetComponent<PauseScript>().bG = bg;
			OnClick(plain, plain.GetComponent<PauseScript>().gamePause);
		});
		float t = Time.time;
		Host.Click(button);
		Assert.True(dialog.activeSelf && bg.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Host.Run(1f);
		// With timeScale 0, Time.time does not advance while the Host runs.
		Assert.Equal(t, Time.time);

		// Paused, the hat stays put and an item under the basket scores nothing; resumed, both work again.
		Host.Move(new Vector2(2, 0));
		var apple = Obj("Apple", new Vector3(2, -2.8f, 0), typeof(BoxCollider2D), typeof(Rigidbody2D));
		apple.tag = "Apple";
		Host.Run(0.5f);
		Assert.Equal(0f, hat.transform.position.x);
		Assert.Equal(0, basket.GetComponent<BasketMoveScript>().count);
		Time.timeScale = 1;
		Host.Step();
		// One unpaused step brings the hat to the pointer's x=2 and scores the waiting Apple's 40
		// points.
		Assert.Equal(2f, hat.transform.position.x, 3);
		Assert.Equal(40, basket.GetComponent<BasketMoveScript>().count);

		foreach (GameObject b in new[] { game, plain })
		{
			// Each button starts from running time with both panels hidden, so its own click must
			// freeze time and show bg.
			Time.timeScale = 1; dialog.SetActive(false); bg.SetActive(false);
			Host.Click(b);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(bg.activeSelf);
		}

		// Escape shows the panel but leaves time running (the basket's own Escape pause is taken away).
		basket.SetActive(false);
		// Time and both panels are reset so the Escape check starts from a running, hidden state.
		Time.timeScale = 1; dialog.SetActive(false); bg.SetActive(false);
		Host.KeyDown(KeyCode.Escape);
		Assert.True(dialog.activeSelf && bg.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void DeletePref_clears_the_saved_progress()
	{
		// Two saved keys of different types are written and saved before the scene loads.
		PlayerPrefs.SetInt("SavedLeve1", 1);
		PlayerPrefs.SetString("RatedkidDoctor", "yes");
		PlayerPrefs.Save();
		Scene("Main", () => Obj("reset", typeof(DeletePref)));
		Host.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("SavedLeve1"));
		// After one frame of DeletePref both keys read back as their defaults.
		Assert.Equal("", PlayerPrefs.GetString("RatedkidDoctor"));
	}

	/// <summary>
	/// Builds a Main scene with one actor that has a sprite, a sound source and MenuScene, and
	/// steps once so the actor is initialised before actions are queued.
	/// </summary>
	MenuScene Actor()
	{
		MenuScene actor = null;
		Scene("Main", () => { MainCamera(); actor = Obj("actor", typeof(SpriteRenderer), typeof(AudioSource), typeof(MenuScene)).GetComponent<MenuScene>(); });
		Host.Step();
		return actor;
	}

	[Fact]
	public void Actions_run_one_after_another_in_the_order_queued()
	{
		MenuScene actor = Actor();
		actor.AddAction(new Sequence(new MoveTo(new Vector3(2, 0, 0), 0.5f), new Delay(0.3f), new CallFunc("PlayPopupSound"), new FlipX(true)));
		actor.AddAction(new Delay(0.2f));
		actor.AddAction(new FlipY(true));
		Host.Run(0.3f);
		// The 0.5 s move to x=2 is linear, so at 0.3 s x is about 2 × 0.3 / 0.5 = 1.2.
		Assert.InRange(actor.transform.position.x, 0.9f, 1.3f);
		Host.Run(0.3f);
		Assert.True(actor.transform.position == new Vector3(2, 0, 0));
		// At 0.6 s the move is done but the 0.3 s delay holds the sound until about 0.8 s.
		Assert.False(actor.GetComponent<AudioSource>().isPlaying);
		Host.Run(0.3f);
		Assert.True(actor.GetComponent<AudioSource>().isPlaying);
		Host.Run(0.1f);
		Assert.Equal(new Vector3(-1, 1, 0), actor.transform.localScale);
		// The whole Sequence counts as one action; its end leaves the Delay and FlipY queued.
		Assert.Equal(2, actor.GetActionAmount());
		Host.Run(0.3f);
		Assert.Equal(new Vector3(1, -1, 0), actor.transform.localScale);
		Assert.Equal(0, actor.GetActionAmount());
	}

	[Fact]
	public void A_spawn_runs_its_actions_together_and_ends_with_the_slowest()
	{
		MenuScene actor = Actor();
		// The three parts run together: rotation ends at 0.4 s, scale and blink at 0.8 s.
		actor.AddAction(new Spawn(new RotateTo(new Vector3(0, 0, 90), 0.4f), new ScaleTo(new Vector3(2, 2, 1), 0.8f), new Blink(0.8f, 2)));
		bool hidden = false;
		// hidden records whether the blink switched the sprite off during any of the 22 steps.
		for (int i = 0; i < 22; i++) { Host.Step(); hidden |= !actor.GetComponent<SpriteRenderer>().enabled; }
		Assert.True(hidden);
		Assert.True(actor.transform.rotation == Quaternion.Euler(0, 0, 90));
		// By this point rotation is done but scale, going 1→2 over 0.8 s, is only part way, so the
		// Spawn still counts as one action.
		Assert.InRange(actor.transform.localScale.x, 1.4f, 1.7f);
		Assert.Equal(1, actor.GetActionAmount());
		Host.Run(0.45f);
		Assert.True(actor.transform.localScale == new Vector3(2, 2, 1));
		// After the slowest part ends, the sprite is visible again and the queue is empty.
		Assert.True(actor.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(0, actor.GetActionAmount());
	}

	[Fact]
	public void A_repeating_action_restarts_and_blocks_what_is_queued_after_it()
	{
		MenuScene actor = Actor();
		actor.AddAction(new RepeateForever(new Spawn(new RotateTo(new Vector3(0, 0, 90), 0.2f))));
		actor.AddAction(new FlipX(true));
		int restarts = 0;
		float last = 0;
		for (int i = 0; i < 50; i++)
		{
			Host.Step();
			float z = actor.transform.rotation.eulerAngles.z;
			// A drop of more than 45° from one frame to the next means the 0.2 s rotation
			// restarted from 0.
			if (z < last - 45) restarts++;
			last = z;
		}
		Assert.InRange(restarts, 3, 6);
		// The repeating action never finishes, so FlipX behind it stays queued and never runs
		// (scale x stays 1).
		Assert.Equal(2, actor.GetActionAmount());
		Assert.Equal(1f, actor.transform.localScale.x);
		actor.ClearAllActions();
		Assert.Equal(0, actor.GetActionAmount());
	}

	[Fact]
	public void CCMoveTo_and_CCScaleTo_ease_toward_their_target()
	{
		GameObject mover = null, scaler = null;
		Scene("Level9", () => { MainCamera(); mover = Obj("mover"); scaler = Obj("scaler"); });
		mover.AddComponent<CCMoveTo>().create(new Vector3(4, 0, 0), 0.5f, false);
		scaler.AddComponent<CCScaleTo>().create(Vector3.zero, 1f);
		Host.Step();
		// After one step the mover has gone 8% of the way and the scaler 4%; the half-second move
		// advances twice as fast as the one-second scale.
		Assert.Equal(4 * 0.08f, mover.transform.position.x, 3);
		Assert.Equal(1 - 0.04f, scaler.transform.localScale.x, 3);
		Host.Run(1f);
		Assert.InRange(mover.transform.position.x, 3.9f, 4f);
		// The scaler has not reached zero after its one-second duration.
		Assert.InRange(scaler.transform.localScale.x, 0.1f, 0.2f);

		Object.Destroy(scaler.GetComponent<CCScaleTo>());
		// The step lets the Destroy take effect before a new CCScaleTo is added.
		Host.Step();
		// A duration of 0 lands exactly on the target after one step.
		scaler.AddComponent<CCScaleTo>().create(new Vector3(3, 3, 3), 0);
		Host.Step();
		Assert.True(scaler.transform.localScale == new Vector3(3, 3, 3));
	}

	/// <summary>
	/// Compares positions within 0.01 units instead of exact equality.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, $"{actual} is not {expected}");

	[Fact]
	public void Tween_cubes_yoyo_forever()
	{
		Transform a = null, b = null;
		Scene("Tweens", () =>
		{
			a = Obj("cubeA", new Vector3(1, 1, 0)).transform;
			b = Obj("cubeB", new Vector3(0, 0, 0)).transform;
			var basics = Obj("basics", typeof(Basics)).GetComponent<Basics>();
			basics.cubeA = a; basics.cubeB = b;
		});
		Host.Run(1.02f);
		// cubeA goes from (1,1) to (-1,3) and cubeB from the origin to (-2,2) in one second.
		Near(new Vector3(-1, 3, 0), a.position);
		Near(new Vector3(-2, 2, 0), b.position);
		Host.Run(0.5f);
		// Half a second into the return cubeA is midway, and after another half second it is back
		// at its start, so one round trip takes two seconds.
		Near(new Vector3(0, 2, 0), a.position);
		Host.Run(0.5f);
		Near(new Vector3(1, 1, 0), a.position);
		Host.Run(5f);
		// 7.02 s is three whole round trips plus one second, so both cubes are again at their far
		// ends.
		Near(new Vector3(-1, 3, 0), a.position);
		Near(new Vector3(-2, 2, 0), b.position);
	}

	[Fact]
	public void Tween_sequence_runs_its_steps_over_two_seconds_and_four_loops()
	{
		Transform t = null;
		Scene("Tweens", () =>
		{
			t = Obj("target", new Vector3(1, 0, 0)).transform;
			Obj("sequences", typeof(Sequences)).GetComponent<Sequences>().target = t;
		});
		Host.Run(1.02f);
		Assert.Equal(2f, t.position.y, 3);
		Assert.Equal(135f, t.eulerAngles.y, 1);
		Assert.Equal(1f, t.localScale.y, 3);
		Assert.Equal(3f, t.position.x, 3);
		Host.Run(1f);
		// By about 2 s scale y has reached 0.2 and x has reached 5.
		Assert.Equal(0.2f, t.localScale.y, 3);
		Assert.Equal(5f, t.position.x, 3);
		Host.Run(0.5f);
		Assert.Equal(0.6f, t.localScale.y, 2);
		// Half a second later scale y is at 0.6 and x at 4, consistent with x moving from 5 back
		// to 1 over the next two seconds.
		Assert.Equal(4f, t.position.x, 2);
		Host.Run(1.5f);
		Assert.Equal(1f, t.position.x, 1);
		Assert.Equal(0f, t.position.y, 1);
		Host.Run(4f);
		// After the extra six seconds the target stays at x=1 with scale y 1, so the loops have
		// ended rather than repeating.
		Assert.Equal(1f, t.position.x, 3);
		Host.Run(2f);
		Assert.Equal(1f, t.position.x, 3);
		Assert.Equal(1f, t.localScale.y, 3);
	}
}
