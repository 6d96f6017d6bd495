/*
 * Plays levels 6 to 10, with their mini-games and back scenes, through the same scripted host.
 * Tools are children of a tools object and carry DragScript; targets are trigger objects carrying
 * that level's script. A tool counts as unlocked when both its BoxCollider2D and its Animator are
 * on, and a finished tool is checked for a removed DragScript and, often, a gray colour. Extra
 * scenes are registered with Host.Register so the loads the game starts build them. Static
 * counters and the NewFiveLevels key are set first when a test covers the step that raises the
 * level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

/// <summary>Levels 6 to 10, whose tools DragScript drives by the loaded scene's name.</summary>
public class Level6to10Tests : GameTest
{
	/// <summary>
	/// Tools are placed by local position. The unlocked flag sets only the collider, and the
	/// Animator always starts off, so even an unlocked tool fails Unlocked until a script turns its
	/// Animator on.
	/// </summary>
	static GameObject DragTool(GameObject parent, string name, float x, float y, bool unlocked = true)
	{
		var t = Child(parent, name, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(Animator), typeof(DragScript));
		t.transform.localPosition = new Vector3(x, y, 0);
		t.GetComponent<BoxCollider2D>().enabled = unlocked;
		t.GetComponent<Animator>().enabled = false;
		return t;
	}

	/// <summary>A trigger the tools are dropped on, with the level's script and its named children.</summary>
	static GameObject Target(string name, float x, float y, Type script, params string[] children)
	{
		var t = Obj(name, new Vector3(x, y, 0), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(Animator), script);
		t.GetComponent<BoxCollider2D>().isTrigger = true;
		t.GetComponent<Animator>().enabled = false;
		// Each child's Animator is switched off too, so an enabled Animator shows that the level
		// script started it.
		foreach (string c in children) Child(t, c, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource)).GetComponent<Animator>().enabled = false;
		return t;
	}

	static GameObject Bar()
	{
		var bg = Obj("barbg", new Vector3(3, 0, 0), typeof(SpriteRenderer));
		// The fill starts at a y scale of 0, and BarFill reads that scale, so 1 means full.
		Child(bg, "barfill", typeof(SpriteRenderer)).transform.localScale = new Vector3(1, 0, 1);
		return bg;
	}

	static float BarFill() => GameObject.Find("barbg").transform.Find("barfill").localScale.y;

	static GameObject Character(params string[] parts)
	{
		// The character sits at (0, 6), with one child per named part, such as the sad and happy
		// faces.
		var c = Obj("character", new Vector3(0, 6, 0), typeof(AudioSource));
		foreach (string p in parts) Child(c, p, typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D));
		return c;
	}

	/// <summary>
	/// Both the collider and the Animator must be on; either one alone counts as locked.
	/// </summary>
	static bool Unlocked(GameObject tool) => tool.GetComponent<BoxCollider2D>().enabled && tool.GetComponent<Animator>().enabled;

	[Fact]
	public void Level6_flies_cream_splinters_dirt_and_the_laser_each_unlock_the_next_tool()
	{
		GameObject tools = null, tube = null, plucker = null, cotton = null, lazer = null, flies = null, tray = null, minigame = null, close = null, first = null;
		var drops = new List<GameObject>();
		var splinters = new List<GameObject>();
		var dirt = new List<GameObject>();
		Scene("Level6", () =>
		{
			MainCamera();
			Character("sad", "happy");
			Bar();
			Obj("towelsound", typeof(AudioSource));
			Obj("btnclicksound", typeof(AudioSource));
			var heart = Prefab("heart");
			tools = Obj("tools");
			// The tube, cotton and laser start locked. The plucker starts inactive instead, and
			// the tube shows it as its next tool.
			tube = DragTool(tools, "tube", -2, -4, false);
			plucker = Inactive(DragTool(tools, "plucker", 2, -4));
			Child(plucker, "closed", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
			cotton = DragTool(tools, "cotton", 0, -4, false);
			lazer = DragTool(tools, "lazer", 1, -4, false);
			tube.GetComponent<DragScript>().nexttool = plucker;
			foreach (var t in new[] { tube, plucker, cotton, lazer }) t.GetComponent<DragScript>().heartparticle = heart;
			flies = Obj("flies");
			for (int i = 0; i < 5; i++)
			{
				// Five flies sit at x -2.4 to 2.4 in steps of 1.2 on y 4, each with a splash child
				// whose Animator is off.
				var fly = Child(flies, "fly", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(FlyScript), typeof(Level6));
				fly.transform.localPosition = new Vector3(i * 1.2f - 2.4f, 4, 0);
				Child(fly, "splash", typeof(Animator)).GetComponent<Animator>().enabled = false;
			}
			// Cream drops sit at x -1.5, 0 and 1.5; splinters at -2.25, -0.75, 0.75 and 2.25. The
			// tray at (-5, -2) holds a wound child.
			for (int i = 0; i < 3; i++) drops.Add(Target("creamwound", i * 1.5f - 1.5f, 1, typeof(Level6), "drop"));
			for (int i = 0; i < 4; i++) splinters.Add(Target("wound", i * 1.5f - 2.25f, 2.5f, typeof(Level6)));
			tray = Target("fruite_tray", -5, -2, typeof(Level6), "wound");
			var dirtRoot = Obj("dirt");
			for (int i = 1; i <= 3; i++)
			{
				// Dirt spots are named 1, 2 and 3 and given to the cotton as its dirtList.
				var d = Child(dirtRoot, i.ToString(), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Level6));
				d.transform.localPosition = new Vector3(i * 1.5f - 3, -1, 0);
				d.GetComponent<BoxCollider2D>().isTrigger = true;
				dirt.Add(d);
			}
			cotton.GetComponent<DragScript>().dirtList = dirt;
			minigame = Inactive(Obj("minigame"));
			first = Inactive(Obj("next tool"));
			// The close button sits under minigame/panel, so it stays inactive until the germ
			// opens the mini-game.
			close = Child(Child(minigame, "panel"), "clsbtn", typeof(BoxCollider2D), typeof(Level6));
			close.transform.localPosition = new Vector3(2, 4, 0);
			close.GetComponent<Level6>().firsttool = first;
			var germ = Target("germ", 0, -2.5f, typeof(Level6), "arrow");
			germ.GetComponent<Level6>().minigame = minigame;
		});
		Host.Step();
		Assert.True(AddMap.flaginterstitial);

		// Five flies tapped unlock the tube.
		for (int i = 0; i < 5; i++) Host.Tap(flies.transform.GetChild(i).position);
		// The fifth tap unlocks the tube at once and the first fly's splash plays; the flies
		// object is destroyed within 1.1 s.
		Assert.True(Unlocked(tube));
		Assert.True(flies.transform.GetChild(0).Find("splash").GetComponent<Animator>().enabled);
		Host.Run(1.1f);
		Assert.True(flies == null);

		// Three cream drops finish the tube and bring the plucker; the face is sad while a tool is held.
		Host.Press(tube.transform.position);
		Assert.True(GameObject.Find("character").transform.Find("sad").GetComponent<SpriteRenderer>().enabled);
		foreach (var d in drops) Host.Move(d.transform.position);
		Host.Release(new Vector2(0, 0));
		Assert.Null(tube.GetComponent<DragScript>());
		Assert.Equal(Color.gray, tube.GetComponent<SpriteRenderer>().color);
		// The finished tube is parked at local (2.24, -3.15), loses its DragScript and is tinted
		// gray.
		Assert.True(tube.transform.localPosition == new Vector3(2.24f, -3.15f, 0));
		Assert.True(plucker.activeSelf);
		Assert.False(GameObject.Find("character").transform.Find("sad").GetComponent<SpriteRenderer>().enabled);

		// Four splinters, each taken to the tray, finish the plucker and unlock the cotton.
		foreach (var s in splinters)
		{
			// Grabbing a splinter shows the closed sprite. After a second it is carried to (-2,
			// -2), which hides the sprite again.
			DragTo(plucker, s.transform.position);
			Assert.True(plucker.transform.Find("closed").GetComponent<SpriteRenderer>().enabled);
			Host.Run(1f);
			DragTo(plucker, new Vector2(-2, -2));
			Assert.False(plucker.transform.Find("closed").GetComponent<SpriteRenderer>().enabled);
		}
		Assert.Null(plucker.GetComponent<DragScript>());
		Assert.True(Unlocked(cotton));

		// Three dirt spots wiped; a release in between keeps the progress.
		DragTo(cotton, dirt[0].transform.position, 1.05f);
		Host.Press(cotton.transform.position);
		Host.Move(dirt[1].transform.position);
		Host.Run(1.05f);
		Host.Release(dirt[1].transform.position);
		// The release between spots does not reset the count: two spots done gives cottoncount 2,
		// and the laser stays locked.
		Assert.Equal(2, cotton.GetComponent<DragScript>().cottoncount);
		Assert.False(Unlocked(lazer));
		DragTo(cotton, dirt[2].transform.position, 1.05f);
		Assert.All(dirt, d => Assert.True(d.GetComponent<SpriteRenderer>().color.a <= 0));
		// Three spots fill the bar to about 1, so each spot adds about a third.
		Assert.InRange(BarFill(), 0.95f, 1.05f);
		Assert.Null(cotton.GetComponent<DragScript>());
		Assert.True(Unlocked(lazer));

		// The laser on the germ opens the mini-game; its close button brings the next tool.
		DragTo(lazer, new Vector2(0, -2.5f));
		Assert.True(minigame.activeSelf);
		Assert.Null(lazer.GetComponent<DragScript>());
		Host.Tap(close.transform.position);
		Assert.True(first.activeSelf);
		Host.Step();
		// The mini-game object is destroyed one step after the close tap.
		Assert.True(minigame == null);
	}

	[Fact]
	public void Level7_hammer_breaks_the_bucket_the_brush_cleans_the_hair_and_the_football_goes_in_the_box()
	{
		GameObject hammer = null, brush = null, football = null, swing = null, box = null, hair = null, bucket = null;
		Sprite dented = new Sprite("dented"), cracked = new Sprite("cracked");
		// The toys mini-game builds only a camera and a car tool, which is used after the football
		// lands in the box.
		Host.Register("toysminigame", () => { MainCamera(); DragTool(Obj("tools"), "car", 0, 0); });
		Scene("Level7", () =>
		{
			MainCamera();
			var character = Character("bucket", "hair");
			bucket = character.transform.Find("bucket").gameObject;
			hair = character.transform.Find("hair").gameObject;
			hair.GetComponent<BoxCollider2D>().size = new Vector2(3, 2);
			Bar();
			Obj("brushsound", typeof(AudioSource));
			Obj("hammersound", typeof(AudioSource));
			var tools = Obj("tools");
			hammer = DragTool(tools, "hammer", -2, -4);
			brush = Inactive(DragTool(tools, "brush", 0, -4));
			football = DragTool(tools, "football", 2, -4, false);
			Child(football, "football2", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
			brush.GetComponent<DragScript>().heartparticle = Prefab("heart");
			// The swinging hammer starts inactive at (0, 3), and the hammer dropped on bucketrect
			// shows it.
			swing = Inactive(Obj("hammerbucket", new Vector3(0, 3, 0), typeof(BoxCollider2D), typeof(Animator), typeof(Level7)));
			swing.GetComponent<Animator>().enabled = false;
			var l7 = swing.GetComponent<Level7>();
			// bucketList holds the damage sprites for the first two hits; the third hit hides the
			// bucket instead.
			l7.hammer = hammer; l7.buckethammer = swing; l7.brush = brush; l7.heartparticle = Prefab("heart"); l7.bucketList = new List<Sprite> { dented, cracked };
			var rect = Target("bucketrect", -2, 1, typeof(Level7));
			rect.GetComponent<Level7>().hammer = hammer; rect.GetComponent<Level7>().buckethammer = swing;
			// The box uses an EdgeCollider2D trigger, and its arrow child starts hidden.
			box = Obj("emptybox", new Vector3(2, 1, 0), typeof(EdgeCollider2D), typeof(Level7));
			box.GetComponent<EdgeCollider2D>().isTrigger = true;
			Child(box, "arrow", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
		});
		Host.Step();

		// (-2, 1) is the bucketrect target.
		DragTo(hammer, new Vector2(-2, 1));
		Assert.False(hammer.activeSelf);
		Assert.True(swing.activeSelf);
		// Each tap starts the swing animation. The ShowBucketDamage message then applies the hit
		// and stops the Animator.
		Host.Tap(swing);
		Assert.True(swing.GetComponent<Animator>().enabled);
		swing.SendMessage("ShowBucketDamage");
		Assert.Same(dented, bucket.GetComponent<SpriteRenderer>().sprite);
		Assert.False(swing.GetComponent<Animator>().enabled);
		Host.Tap(swing); swing.SendMessage("ShowBucketDamage");
		Assert.Same(cracked, bucket.GetComponent<SpriteRenderer>().sprite);
		Assert.False(brush.activeSelf);
		Host.Tap(swing); swing.SendMessage("ShowBucketDamage");
		Assert.False(bucket.GetComponent<SpriteRenderer>().enabled);
		// After the third hit the brush and the hammer return and the swing is hidden.
		Assert.True(brush.activeSelf && hammer.activeSelf && !swing.activeSelf);

		// The brush on the hair fills the bar; a release part way keeps the progress.
		Host.Step();
		DragTo(brush, hair.transform.position, 2f);
		// After a 2 s pass the brush is back at its rest position (1.97, -1.97) and the football
		// is still locked. Another 3.2 s, 5.2 s in all, clears the hair.
		Assert.True(brush.transform.localPosition == new Vector3(1.97f, -1.97f, 0));
		Assert.False(Unlocked(football));
		DragTo(brush, hair.transform.position, 3.2f);
		Assert.True(hair.GetComponent<SpriteRenderer>().color.a <= 0);
		Assert.Null(brush.GetComponent<DragScript>());
		Assert.True(Unlocked(football));

		Host.Press(football.transform.position);
		Assert.True(football.transform.Find("football2").GetComponent<SpriteRenderer>().enabled);
		// Pressing the football swaps in football2 and shows the box arrow, before any move.
		Assert.True(box.transform.Find("arrow").GetComponent<SpriteRenderer>().enabled);
		Host.Move(box.transform.position);
		Host.Release(box.transform.position);
		Assert.Null(football.GetComponent<DragScript>());
		// The football in the box loads toysminigame within two seconds.
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "toysminigame", 2f));

		GameObject car = GameObject.Find("car");
		Host.Press(car.transform.position);
		// Holding the car raises its sortingOrder to 1, and releasing it drops it back to 0.
		Assert.Equal(1, car.GetComponent<SpriteRenderer>().sortingOrder);
		Host.Release(car.transform.position);
		Assert.Equal(0, car.GetComponent<SpriteRenderer>().sortingOrder);
	}

	[Fact]
	public void Level7_back_scene_cotton_then_the_third_bandage_wait_raises_the_levels_from_7_to_8()
	{
		GameObject cotton = null, bandich = null, cut = null, scroll = null, clock = null, next = null;
		var dirt = new List<GameObject>();
		// The level count starts at 7 and two bandages are already counted, so this run's bandage
		// is the third.
		PlayerPrefs.SetInt("NewFiveLevels", 7);
		Level7.bandichcount = 2;
		Scene("toyminigambackscene", () =>
		{
			MainCamera();
			Character("lipssad", "lipshappy");
			Bar();
			var tools = Obj("tools");
			cotton = DragTool(tools, "cotton", -2, -4);
			bandich = Inactive(DragTool(tools, "bandich", 2, -4));
			next = Inactive(Obj("next"));
			var d = cotton.GetComponent<DragScript>();
			d.heartparticle = Prefab("heart"); d.nexttool = bandich;
			bandich.GetComponent<DragScript>().heartparticle = d.heartparticle;
			bandich.GetComponent<DragScript>().nexttool = next;
			for (int i = 0; i < 3; i++) dirt.Add(Obj("dirt" + i, new Vector3(i * 1.5f - 1.5f, 0, 0), typeof(SpriteRenderer), typeof(BoxCollider2D)));
			d.dirtList = dirt;
			scroll = Inactive(Obj("picker view"));
			clock = Inactive(Obj("level 1_clock", typeof(AudioSource), typeof(Level1ClockScript)));
			// Both the clock and its needle child carry Level1ClockScript.
			Child(clock, "level 1_clock_niddle", typeof(AudioSource), typeof(Level1ClockScript));
			clock.GetComponent<Level1ClockScript>().StarParticle = Prefab("star");
			clock.GetComponent<Level1ClockScript>().bandich = bandich;
			var picker = Obj("picker", typeof(AudioSource), typeof(ScrollManager)).GetComponent<ScrollManager>();
			picker.scrollrect = Obj("scroll", typeof(ScrollRect)).GetComponent<ScrollRect>();
			picker.ScrollViewObj = scroll; picker.ClockObject = clock;
			OnClick(UiButton("close"), picker.CloseScrollView);
			cut = Target("bodycut", 0, 2.5f, typeof(Level7), "bandich", "arrow");
			cut.GetComponent<Level7>().bandigescrollmanager = picker.gameObject;
			cut.GetComponent<Level7>().bandigescroll = scroll;
		});
		Host.Step();

		Host.Press(cotton.transform.position);
		// Three dirt spots at 1.05 s each finish the cotton in one press: the bar is removed and
		// the bandage shows before the release.
		foreach (var d in dirt) { Host.Move(d.transform.position); Host.Run(1.05f); }
		Assert.False(GameObject.Find("barbg") != null);
		Assert.True(bandich.activeSelf);
		Host.Release(new Vector2(0, 0));
		Host.Run(0.5f);
		// The spent cotton is destroyed half a second after the release.
		Assert.True(cotton == null);

		DragTo(bandich, cut.transform.position);
		Assert.False(bandich.activeSelf);
		Assert.True(scroll.activeSelf);
		// The dropped bandage hides itself, opens the picker, raises the static count from 2 to 3
		// and starts the cut's bandage animation.
		Assert.Equal(3, Level7.bandichcount);
		Assert.True(cut.transform.Find("bandich").GetComponent<Animator>().enabled);
		Host.Click(GameObject.Find("close"));
		// Closing the picker starts the clock. 7.3 s later the level count is 8, the lips are
		// happy, the next object shows and the bandage count is reset to 0.
		Host.Run(7.3f);
		Assert.Equal(8, PlayerPrefs.GetInt("NewFiveLevels"));
		Assert.True(GameObject.Find("character").transform.Find("lipshappy").GetComponent<SpriteRenderer>().enabled);
		Assert.True(next.activeSelf);
		Assert.Equal(0, Level7.bandichcount);
	}

	/// <summary>The bandage step of a back scene: a cut, the picker and the clock whose wait hands the bandage back.</summary>
	static GameObject BandageStep(Type level, GameObject bandich, GameObject face)
	{
		var scroll = Inactive(Obj("picker view"));
		var clock = Inactive(Obj("level 1_clock", typeof(AudioSource), typeof(Level1ClockScript)));
		Child(clock, "level 1_clock_niddle", typeof(AudioSource), typeof(Level1ClockScript));
		var c = clock.GetComponent<Level1ClockScript>();
		// Here the clock also gets the face object, which the Level 7 scene does not set.
		c.StarParticle = Prefab("star"); c.bandich = bandich; c.FaceExpressionObject = face;
		var picker = Obj("picker", typeof(AudioSource), typeof(ScrollManager)).GetComponent<ScrollManager>();
		picker.scrollrect = Obj("scroll", typeof(ScrollRect)).GetComponent<ScrollRect>();
		picker.ScrollViewObj = scroll; picker.ClockObject = clock;
		OnClick(UiButton("close"), picker.CloseScrollView);
		var cut = Target("bodycut", 0, 2.5f, level, "bandich", "arrow");
		// The fields are set by reflection, so the builder works for whichever level type is
		// passed. GetField finds only public instance fields; for a type without them it returns
		// null, and SetValue then throws.
		level.GetField("bandigescrollmanager").SetValue(cut.GetComponent(level), picker.gameObject);
		level.GetField("bandigescroll").SetValue(cut.GetComponent(level), scroll);
		return cut;
	}

	[Fact]
	public void Level8_bananas_towel_and_glass_then_the_ball_game_and_the_bandage_raise_the_levels_from_8_to_9()
	{
		GameObject picker = null, towel = null, glass = null, tray = null;
		var bananas = new List<GameObject>();
		var dirt = new List<GameObject>();
		var obstacles = new List<GameObject>();
		GameObject ball = null, bandich = null, cut = null, lips = null;
		Host.Register("Level8minigame", () =>
		{
			MainCamera();
			// The ball has a 3 by 3 collider at (-1, 0), and all seven obstacles start at (-1, 0,
			// -1), on top of it.
			ball = Obj("ball", new Vector3(-1, 0, 0), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(Animator), typeof(Level8minigame));
			ball.GetComponent<Animator>().enabled = false;
			ball.GetComponent<BoxCollider2D>().size = new Vector2(3, 3);
			// The boundary is a 6 by 6 trigger around the origin, so (6, 6) lies outside it while
			// (2, 2) and (2, 0) lie inside.
			var boundary = Obj("ballboundary", new Vector3(0, 0, 20), typeof(BoxCollider2D), typeof(Level8minigame));
			boundary.GetComponent<BoxCollider2D>().size = new Vector2(6, 6);
			boundary.GetComponent<BoxCollider2D>().isTrigger = true;
			for (int i = 0; i < 7; i++)
			{
				var o = Obj(i.ToString(), new Vector3(-1, 0, -1), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(Animator), typeof(Level8minigame));
				// Each obstacle's own list holds only itself, while the ball and the boundary
				// share the list of all seven.
				o.GetComponent<Level8minigame>().DraggableitmList = new List<GameObject> { o };
				o.GetComponent<Level8minigame>().ball = ball;
				obstacles.Add(o);
			}
			boundary.GetComponent<Level8minigame>().DraggableitmList = ball.GetComponent<Level8minigame>().DraggableitmList = obstacles;
			boundary.GetComponent<Level8minigame>().ball = ball;
		});
		Host.Register("Level8backscene", () =>
		{
			MainCamera();
			var face = Obj("face", typeof(Level8));
			lips = face.GetComponent<Level8>().lipshappy = Inactive(Obj("lipshappy"));
			face.GetComponent<Level8>().lipsnormal = Obj("lipsnormal");
			// The back scene's bandage has heartparticle and heartparticle2 set to the same
			// prefab.
			bandich = DragTool(Obj("tools"), "bandich", 2, -4);
			bandich.GetComponent<DragScript>().heartparticle = bandich.GetComponent<DragScript>().heartparticle2 = Prefab("heart");
			cut = BandageStep(typeof(Level8), bandich, face);
		});
		Scene("Level8", () =>
		{
			MainCamera();
			Bar();
			Obj("banandirtsound", typeof(AudioSource));
			var tools = Obj("tools");
			picker = DragTool(tools, "picker", -2, -4);
			Child(picker, "picker", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
			towel = Inactive(DragTool(tools, "towel", 0, -4));
			glass = Inactive(DragTool(tools, "magnifyingglass", 2, -4));
			// Only the picker and the towel get a toolcomingsound child.
			foreach (var t in new[] { picker, towel }) Child(t, "toolcomingsound", typeof(AudioSource));
			towel.GetComponent<DragScript>().nexttool = glass;
			towel.GetComponent<DragScript>().heartparticle = Prefab("heart");
			// Banana dirt targets sit at x -1.5, 0 and 1.5 on y 3. The tray at (-5, 1) has a dirt
			// child and hands on to the towel.
			for (int i = 0; i < 3; i++) bananas.Add(Target("bannanadirt", i * 1.5f - 1.5f, 3, typeof(Level8)));
			for (int i = 0; i < 3; i++) dirt.Add(Obj("dirt" + i, new Vector3(i * 1.5f - 1.5f, 0, 0), typeof(SpriteRenderer), typeof(BoxCollider2D)));
			towel.GetComponent<DragScript>().dirtList = dirt;
			tray = Target("tray", -5, 1, typeof(Level8), "dirt");
			tray.GetComponent<Level8>().particle = Prefab("particle");
			tray.GetComponent<Level8>().nexttool = towel;
			Target("ballminigamerect", 3, -1.5f, typeof(Level8));
		});
		Host.Step();

		foreach (var b in bananas)
		{
			// Each banana is picked, shown in the picker child, held for 0.6 s and carried to (-2,
			// 1).
			DragTo(picker, b.transform.position);
			Assert.True(picker.transform.Find("picker").GetComponent<SpriteRenderer>().enabled);
			Host.Run(0.6f);
			DragTo(picker, new Vector2(-2, 1));
		}
		Assert.All(bananas, b => Assert.True(b == null));
		Assert.Null(picker.GetComponent<DragScript>());
		// The towel appears 1.1 s after the last banana; by then the picker's DragScript is
		// already gone.
		Host.Run(1.1f);
		Assert.True(towel.activeSelf);

		Host.Step();
		Host.Press(towel.transform.position);
		// Each of the three dirt spots takes 1.05 s, and the glass shows before the release.
		foreach (var d in dirt) { Host.Move(d.transform.position); Host.Run(1.05f); }
		Assert.True(glass.activeSelf);
		Assert.Null(towel.GetComponent<DragScript>());
		Host.Release(Vector2.zero);

		Host.Step();
		// (3, -1.5) is the ballminigamerect target, which loads Level8minigame.
		DragTo(glass, new Vector2(3, -1.5f));
		Assert.Equal("Level8minigame", Application.loadedLevelName);

		// Each obstacle counts once off the ball and once out of the play area; seven of each, in any order, free the ball.
		Host.Step();
		Vector2 onBall = new Vector2(-1, 0), clear = new Vector2(2, 2), clear2 = new Vector2(2, 0), outside = new Vector2(6, 6);
		// The first drag takes one obstacle off the ball to (2, 0), and the next six drag that
		// same obstacle in place and add nothing. Five more from the ball make six off, and the
		// ball's collider is still solid.
		for (int i = 0; i < 7; i++) DragTo(i == 0 ? onBall : clear2, clear2);
		for (int i = 0; i < 5; i++) DragTo(onBall, clear);
		Assert.False(ball.GetComponent<BoxCollider2D>().isTrigger);
		// One obstacle goes out. Then the seventh leaves the ball, which turns the ball into a
		// trigger, though its Animator stays off until all seven are out.
		DragTo(clear, outside);
		DragTo(onBall, clear);
		Assert.True(ball.GetComponent<BoxCollider2D>().isTrigger);
		Assert.False(ball.GetComponent<Animator>().enabled);
		// That is the second obstacle out; five more from (2, 2) make seven, which grays every
		// obstacle and starts the ball's Animator.
		DragTo(clear2, outside);
		for (int i = 0; i < 5; i++) DragTo(clear, outside);
		Assert.All(obstacles, o => Assert.Equal(Color.gray, o.GetComponent<SpriteRenderer>().color));
		Assert.True(ball.GetComponent<Animator>().enabled);
		// Tapping the freed ball loads Level8backscene.
		Host.Tap(ball);
		Assert.Equal("Level8backscene", Application.loadedLevelName);

		// These are set after the back scene is built, so the bandage is the third and the level
		// count starts at 8.
		PlayerPrefs.SetInt("NewFiveLevels", 8);
		Level8.bandichcount = 2;
		Host.Step();
		DragTo(bandich, cut.transform.position);
		Assert.Equal(3, Level8.bandichcount);
		Host.Click(GameObject.Find("close"));
		// Unlike Level 7, after 7.3 s the lips are happy but the level count is still 8. It
		// becomes 9 only 3 s later, when the bandage count is back to 0.
		Host.Run(7.3f);
		Assert.True(lips.activeSelf);
		Assert.Equal(8, PlayerPrefs.GetInt("NewFiveLevels"));
		Host.Run(3f);
		Assert.Equal(9, PlayerPrefs.GetInt("NewFiveLevels"));
		Assert.Equal(0, Level8.bandichcount);
	}

	/// <summary>
	/// Shorthand for the Level9 component, used while wiring the scene.
	/// </summary>
	static Level9 L9(GameObject go) => go.GetComponent<Level9>();

	[Fact]
	public void Level9_dirt_brushing_tissue_xray_teeth_and_new_teeth_each_bring_the_next_tool()
	{
		GameObject tools = null, picker = null, brush = null, box = null, tissue = null, xray = null, remover = null, game = null, grid = null, teeth = null, tray = null;
		var dirt = new List<GameObject>(); var patches = new List<GameObject>(); var creams = new List<GameObject>(); var slots = new List<GameObject>(); var pulls = new List<GameObject>();
		Scene("Level9", () =>
		{
			MainCamera();
			var character = Character();
			// The broken tooth lives at character/brokentooth/broken teeth, a trigger placed at
			// (0, 4); its repaired sibling starts hidden.
			var broken = Child(Child(character, "brokentooth"), "broken teeth", typeof(BoxCollider2D), typeof(Level9));
			broken.transform.position = new Vector3(0, 4, 0);
			broken.GetComponent<BoxCollider2D>().isTrigger = true;
			Child(broken.transform.parent.gameObject, "broken teeth_repaired", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
			broken.AddComponent<SpriteRenderer>();
			Bar();
			Obj("teethselectsound", typeof(AudioSource));
			var fx = Prefab("fx");
			tools = Obj("tools");
			picker = DragTool(tools, "picker", -2, -4);
			// The picker has its own collider child and a held-dirt sprite child, and that sprite
			// starts hidden.
			Child(picker, "pickercollider", typeof(BoxCollider2D)).transform.localPosition = new Vector3(0, 0, 1);
			var held = Child(picker, "picker", typeof(SpriteRenderer), typeof(AudioSource));
			held.GetComponent<SpriteRenderer>().enabled = false;
			brush = DragTool(tools, "brush", -1, -4, false);
			// The brush's bristle collider is 4 by 1 and sits under brush1; centred at x 0, it
			// spans the three patches at x -1.2, 0 and 1.2.
			var bristles = Child(Child(brush, "brush1", typeof(SpriteRenderer)), "brushcollider", typeof(BoxCollider2D));
			bristles.GetComponent<BoxCollider2D>().size = new Vector2(4, 1);
			bristles.transform.localPosition = new Vector3(0, 0, 1);
			// The tissue box is a Level9 target, not a DragScript tool, and its collider stays off
			// until the brush is done.
			box = Child(tools, "tissue box_filled", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Animator), typeof(Level9));
			box.transform.localPosition = new Vector3(0, -4, 0);
			box.GetComponent<BoxCollider2D>().enabled = false;
			Child(box, "tissueboxempty", typeof(SpriteRenderer));
			tissue = DragTool(tools, "tissue", 1, -4, false);
			// The tissue starts invisible, and a tap on the box shows it.
			tissue.GetComponent<SpriteRenderer>().enabled = false;
			xray = Inactive(DragTool(tools, "xray", 2, -4));
			remover = DragTool(tools, "teeth remover_panel", 3, -4, false);
			tissue.GetComponent<DragScript>().nexttool = xray;
			tissue.GetComponent<DragScript>().heartparticle = tissue.GetComponent<DragScript>().heartparticle2 = fx;
			for (int i = 0; i < 3; i++)
			{
				// One loop builds three dirt targets on y 1 and three brush patches on y 2.5;
				// every patch hands on to the tissue box.
				var d = Target("dirt", i * 1.5f - 1.5f, 1, typeof(Level9));
				L9(d).picker = held;
				dirt.Add(d);
				var b = Target("brushteethdirt", i * 1.2f - 1.2f, 2.5f, typeof(Level9));
				L9(b).bubblesparticle = Obj("bubbles"); L9(b).particle = fx; L9(b).nexttool = box;
				patches.Add(b);
			}
			// The fruit tray at (-4.88, 2.6) holds the traydirt target, whose next tool is the
			// brush.
			tray = Obj("fruite_tray", new Vector3(-4.88f, 2.6f, 0));
			var trayDirt = Target("traydirt", 0, 0, typeof(Level9));
			trayDirt.transform.parent = tray.transform;
			trayDirt.transform.localPosition = Vector3.zero;
			L9(trayDirt).picker = held; L9(trayDirt).nexttool = brush;
			foreach (string n in new[] { "tissue_cream_a", "tissue_cream_b" }) creams.Add(Target(n, creams.Count * 2 - 1, -1.5f, typeof(Level9)));
			tissue.GetComponent<DragScript>().dirtList = creams;
			game = Inactive(Obj("xrayminigame", new Vector3(-6.5f, 0, 0)));
			L9(broken).xrayminigame = game; L9(broken).tools = tools;
			// Eight teeth go under the x-ray game at x -3.5 to 3.5 on y -3, each with a collider
			// child named by its number. Eight slots sit at the same x values on y 2.
			for (int i = 1; i <= 8; i++)
			{
				var tooth = DragTool(game, "tooth " + i, i - 4.5f, -3);
				Child(tooth, i.ToString(), typeof(BoxCollider2D)).transform.localPosition = new Vector3(0, 0, 1);
				var slot = Target(i.ToString(), i - 4.5f, 2, typeof(Level9));
				slot.transform.parent = game.transform;
				L9(slot).particle = fx; L9(slot).tools = tools; L9(slot).nexttool = remover;
				slots.Add(slot);
			}
			teeth = Inactive(Obj("new tooth", typeof(SpriteRenderer)));
			grid = Inactive(Obj("grid"));
			var buttons = Child(grid, "buttons");
			var plasCollider = Inactive(Obj("pulls"));
			// From here tray names the plas tray, and the final gray check is on this object, not
			// on the fruit tray.
			tray = Obj("plas tray", typeof(SpriteRenderer));
			var black = Target("blackteeth", 0, -1, typeof(Level9), "arrow", "hand", "plas");
			L9(black).plascollider = plasCollider;
			for (int i = 1; i <= 3; i++)
			{
				// Three pull points sit at x -1.5, 0 and 1.5 on y 3.5, under an inactive parent
				// that is given to the black teeth target.
				var p = Child(plasCollider, "p" + i, typeof(BoxCollider2D), typeof(AudioSource), typeof(Level9));
				p.transform.position = new Vector3(i * 1.5f - 3, 3.5f, 0);
				L9(p).blackteeth = Obj("black tooth " + i); L9(p).grid = grid;
				pulls.Add(p);
			}
			// Buttons sit at x = i * 1.5 - 2.25, giving -2.25, -0.75, 0.75 and 2.25, so a tap at x
			// -0.75 picks the gold button, index 1.
			string[] kinds = { "new teeth_upper_pointy", "new teeth_upper_gold", "new teeth_upper_silver", "new teeth_upper_normal" };
			for (int i = 0; i < 4; i++)
			{
				var k = Child(buttons, kinds[i], typeof(BoxCollider2D), typeof(Level9));
				k.transform.position = new Vector3(i * 1.5f - 2.25f, 0, -2);
				L9(k).NewTeethList = new List<Sprite> { new Sprite("pointy"), new Sprite("gold"), new Sprite("silver"), new Sprite("normal") };
				// Every button builds its own last tool object.
				L9(k).teeth = teeth; L9(k).plastray = tray; L9(k).nexttool = Obj("last tool", typeof(BoxCollider2D), typeof(Animator));
			}
		});
		Host.Step();

		foreach (var d in dirt)
		{
			DragTo(picker, d.transform.position);
			Host.Run(1f);
			// Each picked dirt goes to (-2, 2.6), level with the fruit tray.
			DragTo(picker, new Vector2(-2, 2.6f));
		}
		Assert.Null(picker.GetComponent<DragScript>());
		Assert.True(Unlocked(brush));

		Host.Press(brush.transform.position);
		// Twenty strokes between the patch row at y 2.5 and y 0 scrub all three patches.
		for (int i = 0; i < 20; i++) { Host.Move(new Vector2(0, 2.5f)); Host.Move(new Vector2(0, 0)); }
		Host.Release(Vector2.zero);
		Assert.All(patches, p => Assert.False(p.GetComponent<BoxCollider2D>().enabled));
		Assert.Null(brush.GetComponent<DragScript>());
		Assert.True(Unlocked(box));

		Host.Tap(box.transform.position);
		Assert.True(tissue.GetComponent<SpriteRenderer>().enabled);
		DragTo(tissue, creams[0].transform.position, 1.05f);
		Assert.False(xray.activeSelf);
		// After the first cream the box's collider is on again, so the tissue needs a fresh tap
		// for the second.
		Assert.True(box.GetComponent<BoxCollider2D>().enabled);
		Host.Tap(box.transform.position);
		DragTo(tissue, creams[1].transform.position, 1.05f);
		Assert.True(xray.activeSelf);
		Assert.Equal(Color.gray, box.GetComponent<SpriteRenderer>().color);

		Host.Step();
		// (0, 4) is the broken tooth; dropping the x-ray there hides the tools and opens the x-ray
		// game.
		DragTo(xray, new Vector2(0, 4));
		Assert.True(game.activeSelf && !tools.activeSelf);
		Host.Run(1.5f);
		// Tooth n goes to slot n, after a 1.5 s wait.
		for (int i = 0; i < 8; i++) DragTo(game.transform.Find("tooth " + (i + 1)).gameObject, slots[i].transform.position);
		Host.Run(2.1f);
		Assert.True(tools.activeSelf && !game.activeSelf);
		Assert.True(GameObject.Find("broken teeth_repaired").GetComponent<SpriteRenderer>().enabled);
		Assert.True(Unlocked(remover));

		DragTo(remover, new Vector2(0, -1));
		foreach (var p in pulls)
		{
			Host.Tap(p.transform.position);
			Host.Run(1.05f);
			Assert.True(grid.activeSelf);
			// The tap at (-0.75, 0) hits the gold button: the grid closes and the new tooth shows
			// gold.
			Host.Tap(new Vector2(-0.75f, 0));
			Assert.False(grid.activeSelf);
			Assert.Equal("gold", teeth.GetComponent<SpriteRenderer>().sprite.name);
		}
		// After the third pull the plas tray is gray and a last tool collider is on.
		Assert.Equal(Color.gray, tray.GetComponent<SpriteRenderer>().color);
		Assert.True(GameObject.Find("last tool").GetComponent<BoxCollider2D>().enabled);
	}

	/// <summary>
	/// Each Level10 target gets its own empty glasses list rather than none.
	/// </summary>
	static Level10 L10(string name, float x, float y, params string[] children)
	{
		var t = Target(name, x, y, typeof(Level10), children).GetComponent<Level10>();
		t.glassesList = new List<Sprite>();
		return t;
	}

	[Fact]
	public void Level10_towel_saw_thorns_books_then_the_matching_game_and_the_glasses_ask_for_a_rating()
	{
		GameObject scene = null, towel = null, saw = null, plucker = null, books = null, glassesTool = null, glasses = null, grid = null, close = null;
		var thorns = new List<GameObject>();
		var saws = new List<Level10>();
		var pieces = new List<GameObject>();
		Host.Register("level10minigame", () =>
		{
			MainCamera();
			// Five pieces a to e sit at x -2.4 to 2.4, each in its own tools object with a child
			// of the same name. A Level10minigame target of that name sits 5 units above, at y 2.
			foreach (string n in new[] { "a", "b", "c", "d", "e" })
			{
				var piece = DragTool(Obj("tools " + n), n, pieces.Count * 1.2f - 2.4f, -3);
				Child(piece, n, typeof(SpriteRenderer));
				Target(n, pieces.Count * 1.2f - 2.4f, 2, typeof(Level10minigame));
				pieces.Add(piece);
			}
		});
		Host.Register("Level10", () =>
		{
			MainCamera();
			scene = Obj("scene", typeof(Level10));
			scene.GetComponent<Level10>().glassesList = new List<Sprite>();
			// Add parents objects under the scene root, so hiding the scene hides them too.
			void Add(params GameObject[] all) { foreach (var o in all) o.transform.parent = scene.transform; }
			Add(Character(), Bar(), Obj("woodcutsound", typeof(AudioSource)));
			var tools = Child(scene, "tools");
			towel = DragTool(tools, "towel", -3, -4);
			saw = DragTool(tools, "panel_saw", -1.5f, -4, false);
			plucker = DragTool(tools, "panel_plucker", 0, -4, false);
			// The plucker's tip collider is 0.5 by 0.5 and sits 0.8 above the tool, so drags aim
			// 0.8 below each thorn.
			var tip = Child(plucker, "panel_pluckercollider", typeof(BoxCollider2D));
			tip.transform.localPosition = new Vector3(0, 0.8f, 0);
			tip.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			Child(plucker, "picker", typeof(SpriteRenderer), typeof(AudioSource)).GetComponent<SpriteRenderer>().enabled = false;
			books = DragTool(tools, "books", 1.5f, -4, false);
			glassesTool = DragTool(tools, "panel_glasses", 3, -4, false);
			towel.GetComponent<DragScript>().nexttool = saw;
			plucker.GetComponent<DragScript>().nexttool = books;
			towel.GetComponent<DragScript>().heartparticle = Prefab("heart");
			var spot = Obj("dirt", new Vector3(0, 1, 0), typeof(SpriteRenderer), typeof(BoxCollider2D));
			towel.GetComponent<DragScript>().dirtList = new List<GameObject> { spot };
			GameObject next = null;
			// The loop runs from 3 down to 1 so each saw's collider field can point at the cut
			// built just before: saw 3 gets null, saw 2 gets cut 3 and saw 1 gets cut 2. Only cut
			// 1 stays active, and Insert(0) leaves saws in the order 1, 2, 3.
			for (int i = 3; i >= 1; i--)
			{
				var cut = L10("tool_sawcollider" + i, i * 1.5f - 3, 2, "arrow");
				if (i > 1) cut.gameObject.SetActive(false);
				var s = L10("tool_saw" + i, i * 1.5f - 3, 3.5f, "arrow");
				// Each saw object has a solid collider and a disabled MoveHandForever, and starts
				// inactive.
				s.GetComponent<BoxCollider2D>().isTrigger = false;
				s.gameObject.AddComponent<MoveHandForever>().enabled = false;
				s.gameObject.SetActive(false);
				s.toolsaw = saw; s.collider = next; s.wood = Obj("wood", typeof(Animator)); s.wood2 = Obj("wood2", typeof(Animator)); s.nexttool = plucker;
				cut.saw = s.gameObject;
				saws.Insert(0, s);
				next = cut.gameObject;
				Add(cut.gameObject, s.gameObject, s.wood, s.wood2);
			}
			for (int i = 0; i < 4; i++) thorns.Add(L10("thorn", i * 1.2f - 1.8f, 0.5f).gameObject);
			var tray = Obj("fruite_tray", new Vector3(-4.88f, -3.73f, 0));
			// The kanta target is placed inside the fruit tray at (-4.88, -3.73).
			var kanta = L10("kanta", 0, 0);
			kanta.transform.parent = tray.transform;
			kanta.transform.localPosition = Vector3.zero;
			var bag = L10("bag_open", 2.5f, -1.5f, "arrow");
			bag.booksinbag = Inactive(Obj("books in bag"));
			bag.nexttool = glassesTool;
			glasses = Obj("face glasses", typeof(SpriteRenderer));
			grid = Inactive(Obj("glasses grid"));
			var frame = L10("glasses", -2.5f, -1.5f, "arrow");
			frame.glassesgrid = grid;
			// The close button is a child of the glasses grid and is hidden after wiring; choosing
			// a pair shows it.
			var closer = L10("btnclose", 0, -2.5f);
			close = closer.gameObject;
			close.transform.parent = grid.transform;
			closer.currenttool = glassesTool; closer.heartparticle = Prefab("heart"); closer.RateUsDiaglogue = Prefab("rate us");
			closer.lipshappy = Obj("lipshappy", typeof(SpriteRenderer)); closer.lipnormal = Obj("lipnormal", typeof(SpriteRenderer));
			closer.lipshappy.GetComponent<SpriteRenderer>().enabled = false;
			for (int i = 1; i <= 2; i++)
			{
				// Glasses buttons 1 and 2 sit at x -1 and 1 on y 4.5, and both have the same two
				// sprites.
				var b = L10(i.ToString(), i * 2 - 3, 4.5f);
				b.transform.parent = grid.transform;
				b.glassesList = new List<Sprite> { new Sprite("round"), new Sprite("star") }; b.glasses = glasses; b.heartparticle = closer.heartparticle; b.closebtn = close;
			}
			close.SetActive(false);
			Add(spot, tray, bag.gameObject, glasses, grid, frame.gameObject, closer.lipshappy, closer.lipnormal);
			foreach (var t in thorns) Add(t);
		});
		// Level10 is loaded through its registered builder, so the same builder runs again when
		// the mini-game returns.
		Host.Load("Level10");
		Host.Step();

		// The towel is held on the single dirt spot at (0, 1) for 4.1 s, which finishes it and
		// unlocks the saw.
		DragTo(towel, new Vector2(0, 1), 4.1f);
		Assert.Null(towel.GetComponent<DragScript>());
		Assert.True(Unlocked(saw));

		// A press after a release turns the saw's blade collider back on.
		var blade = saw.GetComponent<DragScript>().sawcollider = Obj("blade", new Vector3(4, 2, 0), typeof(BoxCollider2D));
		// The saw is dragged to (0, -2), away from every cut, before the press that turns the
		// blade on.
		DragTo(saw, new Vector2(0, -2));
		Host.Press(saw.transform.position);
		Assert.True(blade.GetComponent<BoxCollider2D>().enabled);
		Host.Release(saw.transform.position);

		// Three saw cuts: each one re-arms the saw and the next cut; the third unlocks the plucker.
		for (int i = 0; i < 3; i++)
		{
			// Cut i sits at x -1.5, 0 or 1.5. Reaching it shows saw i, tapping starts
			// MoveHandForever, and within 5.1 s that saw is destroyed.
			DragTo(saw, new Vector2(i * 1.5f - 1.5f, 2));
			Assert.True(saws[i].gameObject.activeSelf);
			Host.Tap(saws[i].transform.position);
			Assert.True(saws[i].GetComponent<MoveHandForever>().enabled);
			Host.Run(5.1f);
			Assert.True(saws[i] == null);
		}
		Assert.Equal(Color.gray, saw.GetComponent<SpriteRenderer>().color);
		Assert.True(Unlocked(plucker));

		foreach (var t in thorns)
		{
			// The drag aims 0.8 below the thorn so the tip collider lands on it. Carrying it to
			// (-2, -4.53) then puts the tip at y -3.73, the tray's height.
			DragTo(plucker, t.transform.position - new Vector3(0, 0.8f, 0));
			Host.Run(0.6f);
			DragTo(plucker, new Vector2(-2, -4.53f));
		}
		Assert.Equal(0, Level10.kantacount);
		Assert.Null(plucker.GetComponent<DragScript>());
		Assert.True(Unlocked(books));

		// The builder runs again on the return; the copy it makes gives way to the kept objects.
		var kept = (scene, glassesTool, grid, glasses, close);
		// (2.5, -1.5) is the open bag. The mini-game loads within 3 s, and the old scene is
		// hidden, not destroyed.
		DragTo(books, new Vector2(2.5f, -1.5f));
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "level10minigame", 3f));
		Host.Step();
		Assert.False(scene.activeSelf);
		// Each piece moves 5 up onto its target, and the last one loads Level10 again within 4 s.
		foreach (var p in pieces) DragTo(p, p.transform.position + new Vector3(0, 5, 0));
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Level10", 4f));
		Host.Step();
		// The reloaded builder wrote a new scene into the captured variables, and that copy is
		// already destroyed; restoring the tuple brings back the kept objects.
		Assert.True(scene == null);
		(scene, glassesTool, grid, glasses, close) = kept;
		Assert.True(scene.activeSelf);
		// Only one untagged scene object is left.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "scene");
		Assert.True(Unlocked(glassesTool));

		// (-2.5, -1.5) is the glasses frame, which opens the grid.
		DragTo(glassesTool, new Vector2(-2.5f, -1.5f));
		Assert.True(grid.activeSelf);
		Host.Run(0.5f);
		// (1, 4.5) is button 2, which puts the star sprite on the face glasses and shows the close
		// button.
		Host.Tap(new Vector2(1, 4.5f));
		Assert.Equal("star", glasses.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(close.activeSelf);
		Host.Tap(close.transform.position);
		Assert.False(grid.activeSelf);
		Assert.Equal(Color.gray, glassesTool.GetComponent<SpriteRenderer>().color);
		// 2.6 s after the grid closes, a rate-us clone exists.
		Host.Run(2.6f);
		Assert.NotNull(GameObject.Find("rate us(Clone)"));
	}
}
