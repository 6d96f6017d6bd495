/*
 * These tests run level 1, and the matching steps of levels 2 and 5, end to end. Each test builds
 * its scene in a lambda passed to Scene and sets script fields, directly or by reflection where
 * the script type varies. It then drives input and time through Host and checks active flags,
 * positions, bar fill, prefs and static counters. The lambdas fill locals and instance fields that
 * are read only after Scene has loaded the scene. Bandages and ClockScene build shared setups into
 * the fields below. GameTest restores the game's writable statics before each test, so counters
 * start from their first values unless a test sets them first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

/// <summary>Story cards, germs, bandages, the picker and clock, the shirt and the level end.</summary>
public class Level1Tests : GameTest
{
	/// <summary>
	/// Each row pairs a card script with the name of its public tool field and the y where that
	/// card comes to rest. Only StoryMGScript stops at -0.1 instead of 0.
	/// </summary>
	[Theory]
	[InlineData(typeof(StoryRemover), "towel", 0f)]
	[InlineData(typeof(StoryMove), "smoke", 0f)]
	[InlineData(typeof(StoryL4), "towel", 0f)]
	[InlineData(typeof(Story5Move), "tool", 0f)]
	[InlineData(typeof(StoryMGScript), "twl", -0.1f)]
	public void A_story_card_slides_in_and_a_tap_brings_the_first_tool(Type card, string toolField, float centreY)
	{
		// These are assigned inside the scene lambda, so they stay null until Scene has loaded the
		// scene.
		GameObject c = null, tool = null, bg = null, bee = null, music = null;
		Scene("Level2", () =>
		{
			MainCamera();
			bg = Obj("dialogue_bg");
			music = Obj("level 2_BG", typeof(AudioSource));
			music.GetComponent<AudioSource>().enabled = false;
			tool = Inactive(Obj("tool"));
			bee = Inactive(Obj("bee"));
			// The card starts at y 8. It is expected to be still above 2 after half a second and
			// exactly at its resting point after a full second.
			c = Obj("card", new Vector3(0, 8, 0), typeof(BoxCollider2D), card);
			// Each card type names its tool field differently, so the row's toolField is looked up
			// by reflection.
			card.GetField(toolField).SetValue(c.GetComponent(card), tool);
			// Only a StoryMove card gets the bee list. For the other types
			// GetComponent<StoryMove>() finds nothing and this step is skipped.
			if (c.GetComponent<StoryMove>() != null) c.GetComponent<StoryMove>().bees = new List<GameObject> { bee };
		});

		Host.Run(0.5f);
		Assert.True(c.transform.position.y > 2);
		Host.Run(0.5f);
		Assert.True(c.transform.position == new Vector3(0, centreY, 0));
		// One tap on the resting card must activate the tool, hide the dialogue background and
		// destroy the card. Here c == null relies on Unity's equality for destroyed objects.
		Host.Tap(c.transform.position);
		Assert.True(tool.activeSelf);
		Assert.False(bg.activeSelf);
		Assert.True(c == null);
		// Only the StoryMove card also switches on the bee and the music source that the scene
		// built disabled.
		if (card == typeof(StoryMove)) { Assert.True(bee.activeSelf); Assert.True(music.GetComponent<AudioSource>().enabled); }
	}

	[Fact]
	public void Tapping_the_germs_fills_the_bar_and_a_full_bar_ends_the_throat_game()
	{
		var germs = new List<GameObject>();
		Image front = null;
		GameObject spoon = null, bandich = null, minigame = null, back = null, throatKid = null;
		// Nine germs are built from eight kinds, with jump6 used twice. Each kind is its own
		// script type, so the shared front field is set by reflection.
		Type[] kinds = { typeof(jump), typeof(jump2), typeof(jump3), typeof(Jump4), typeof(jump5), typeof(jump6), typeof(Jump7), typeof(jump8), typeof(jump6) };
		Scene("Level1", () =>
		{
			MainCamera();
			// The die sprites sit at (20, 20), away from the germs' row, so no tap lands on them.
			// The asserts check by name which of these sprites a tapped germ's renderer takes.
			foreach (string n in new[] { "germ1_die sprite", "germ2_die sprite", "germ3_die sprite" })
				Obj(n, new Vector3(20, 20, 0), typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = new Sprite(n);
			bandich = Inactive(Child(Obj("tools"), "bandich"));
			minigame = Obj("minigame");
			Obj("throat mini game_bg_A", typeof(AudioSource));
			throatKid = Obj("throat_kid");
			spoon = Inactive(Obj("spoon"));
			back = Obj("bar");
			front = Img("bar front");
			for (int i = 0; i < kinds.Length; i++)
			{
				// Germ i sits at x = i - 4, so the nine germs span -4 to 4 in one row at y 2.
				var g = Obj("germ" + i, new Vector3(i - 4, 2, 0), typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(CircleCollider2D), kinds[i]);
				kinds[i].GetField("front").SetValue(g.GetComponent(kinds[i]), front);
				// Only germs carrying a jump component are given the spoon and bar objects.
				if (g.GetComponent<jump>() != null) { g.GetComponent<jump>().spoon = spoon; g.GetComponent<jump>().back = back; }
				germs.Add(g);
			}
		});

		// Worked fill: the first germ gives 0.12 and the second brings the bar to 0.23. A second
		// tap on that same germ adds nothing, so each germ counts once.
		Host.Tap(germs[0]);
		Assert.Equal(0.12f, front.fillAmount, 4);
		Assert.Equal("germ1_die sprite", germs[0].GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Alpha(germs[0]) < 1);
		Host.Tap(germs[1]);
		Assert.Equal(0.23f, front.fillAmount, 4);
		Assert.Equal("germ3_die sprite", germs[1].GetComponent<SpriteRenderer>().sprite.name);
		Host.Tap(germs[1]);
		Assert.Equal(0.23f, front.fillAmount, 4);

		// Germs 2 to 7 raise the bar to 0.90. With the bar short of full, the spoon is still
		// hidden 1.5 s later.
		for (int i = 2; i < 8; i++) Host.Tap(germs[i]);
		Assert.Equal(0.90f, front.fillAmount, 4);
		Host.Run(1.5f);
		Assert.False(spoon.activeSelf);

		// The ninth germ brings the bar to exactly 1. After 1.1 s the spoon and bandich appear,
		// the mini game, kid and bar are hidden, and the throat music object no longer exists.
		Host.Tap(germs[8]);
		Assert.Equal(1f, front.fillAmount);
		Host.Run(1.1f);
		Assert.True(spoon.activeSelf);
		Assert.True(bandich.activeSelf);
		Assert.False(minigame.activeSelf);
		Assert.False(throatKid.activeSelf);
		Assert.False(back.activeSelf);
		Assert.Null(GameObject.Find("throat mini game_bg_A"));
	}

	// The bandage step of levels 1 and 5, built as those scenes hold it.
	GameObject tray, plaster, scrollView, bandage, hBack;
	/// <summary>
	/// These fields are shared by Bandages, ClockScene, DragPlasterTo and the bandage tests. Each
	/// builder refills them for the scene it loads.
	/// </summary>
	CharacterExpressions face;
	Image bar;
	ScrollManager picker;
	/// <summary>
	/// Cuts are keyed by spot name, so DragPlasterTo and the asserts can reach a cut by the name
	/// given in cutSpots.
	/// </summary>
	readonly Dictionary<string, GameObject> cuts = new Dictionary<string, GameObject>();
	List<GameObject> hints;

	/// <summary>
	/// Builds the bandage step of a level and loads it: a tray holding one plaster with the given
	/// script, a bar, a face, a picker, a clock, and one trigger collider per cut spot. The plaster
	/// script type also decides the plaster's offset on the tray.
	/// </summary>
	void Bandages(string level, Type plasterScript, params (string name, Type script, float x, float y)[] cutSpots)
	{
		Scene(level, () =>
		{
			MainCamera();
			Obj("TrayPlast", typeof(AudioSource));
			Obj("cat_ SunnyPlast_small 1", typeof(AudioSource));
			Obj("cat_ SunnyPlast_small", typeof(AudioSource));
			Obj("ThornSound");
			Obj("level 4_bone plaster", new Vector3(0, -4, 0), typeof(SpriteRenderer));
			face = Face();
			bar = Img("bar");
			hBack = Obj("hBack");
			// The tray starts at (-2.75, -2.15). After a placement it is expected to leave to x
			// -8.86, and the clock test expects it back at this spot.
			tray = Obj("bandage tray", new Vector3(-2.75f, -2.15f, 0), typeof(PlastTrayManage5));
			var trayScript = tray.GetComponent<PlastTrayManage5>();
			trayScript.cotton = Obj("cotton");
			trayScript.hBack = hBack;
			trayScript.hFront = bar;
			plaster = Child(tray, "plaster", typeof(SpriteRenderer), typeof(BoxCollider2D), plasterScript);
			plaster.tag = "Plast";
			plaster.transform.localPosition = plasterScript == typeof(PlastMange) ? new Vector3(0.94f, -0.03f, 0) : new Vector3(0.89f, -0.02f, 0);
			hints = new List<GameObject> { Obj("hint 1"), Inactive(Obj("hint 2")) };
			// The plaster scripts differ per level but share the field names tray, hBack and
			// items, so reflection sets them.
			plasterScript.GetField("tray").SetValue(plaster.GetComponent(plasterScript), tray);
			plasterScript.GetField("hBack").SetValue(plaster.GetComponent(plasterScript), hBack);
			plasterScript.GetField("items").SetValue(plaster.GetComponent(plasterScript), hints);
			bandage = Obj("bandage", new Vector3(9, 9, 0), typeof(SpriteRenderer));
			scrollView = Inactive(Obj("scrollview"));
			picker = Obj("picker", typeof(AudioSource), typeof(ScrollManager)).GetComponent<ScrollManager>();
			var clock = Obj("level 1_clock", typeof(Level1ClockScript));
			foreach (var spot in cutSpots)
			{
				var cut = Obj(spot.name, new Vector3(spot.x, spot.y, 0), typeof(BoxCollider2D), spot.script);
				cut.GetComponent<BoxCollider2D>().isTrigger = true;
				var s = cut.GetComponent(spot.script);
				// Every cut is offered the same list of fields. GetField gives null for a field
				// its script lacks, and the ?. skips it. The ring and dust objects are still
				// created for every cut, whichever fields its script has.
				foreach (var (field, value) in new (string, object)[] { ("Plast", bandage), ("hFront", bar), ("tray", tray), ("ring", Obj("ring", typeof(SpriteRenderer))),
					("dustSound", Obj("dust")), ("ScrollviewObj", scrollView), ("ScrollManagerObj", picker.gameObject), ("bandigetrayObj", tray),
					("Clock_Object", clock), ("FaceExpressionObject", face.gameObject) })
					spot.script.GetField(field)?.SetValue(s, value);
				cuts[spot.name] = cut;
			}
		});
		// Runs one frame once the scene is built, before any test input.
		Host.Step();
	}

	void DragPlasterTo(string cut)
	{
		// A placed plaster is destroyed, so this field becomes null after the first drop. From
		// then on the plaster on the tray is found by its Plast tag.
		GameObject p = plaster != null ? plaster : GameObject.FindWithTag("Plast");
		DragTo(p, cuts[cut].transform.position);
	}

	[Fact]
	public void A_plaster_dropped_on_a_cut_is_placed_the_tray_leaves_and_the_picker_opens()
	{
		Bandages("Level1", typeof(PlastMange), ("head", typeof(CutManageHead), 2, 3), ("mouth", typeof(CutManageMouth), 2, 1.5f), ("belly", typeof(cutManageBelly), 2.5f, -1f));

		// Pressing the plaster turns hint 1 off, hint 2 on, and shows hBack. After 0.32 s hint 1
		// is back on.
		Host.Press(plaster.transform.position);
		Assert.False(hints[0].activeSelf);
		Assert.True(hints[1].activeSelf);
		Assert.True(hBack.activeSelf);
		Host.Run(0.32f);
		Assert.True(hints[0].activeSelf);
		Host.Move(cuts["head"].transform.position);
		Host.Move(cuts["head"].transform.position);
		// Dropping on the head destroys both the plaster and the cut, adds 0.33 to the bar, opens
		// the scroll view and counts one cut.
		Host.Release(cuts["head"].transform.position);

		Assert.True(plaster == null && cuts["head"] == null);
		Assert.Equal(0.33f, bar.fillAmount, 4);
		Assert.True(scrollView.activeSelf);
		Assert.Equal(1, CutManageHead.count);
		// The placed bandage is a clone at (-0.433, 2.031, 0), not at the cut's own (2, 3).
		GameObject placed = picker.ObjSelected;
		Assert.Equal("bandage(Clone)", placed.name);
		Assert.True(placed.transform.position == new Vector3(-0.433f, 2.031f, 0));
		// After 0.6 s the tray sits off to the left at x -8.86, with a new plaster clone as its
		// last child.
		Host.Run(0.6f);
		Assert.True(tray.transform.position == new Vector3(-8.86f, -2.15f, 0));
		Assert.Equal("plaster(Clone)", tray.transform.GetChild(tray.transform.childCount - 1).gameObject.name);
	}

	[Fact]
	public void Three_cuts_take_one_bandage_each_and_fill_the_bar()
	{
		Bandages("Level1", typeof(PlastMange), ("head", typeof(CutManageHead), 2, 3), ("mouth", typeof(CutManageMouth), 2, 1.5f), ("belly", typeof(cutManageBelly), 2.5f, -1f));
		// The cuts are dropped in the order mouth, belly, head. CutManageHead.count still reaches
		// 3, so that counter counts every level 1 cut, not only the head.
		foreach (string cut in new[] { "mouth", "belly", "head" }) { DragPlasterTo(cut); Host.Run(0.6f); }
		Assert.Equal(3, CutManageHead.count);
		Assert.Equal(1f, bar.fillAmount);
		// One more frame after the bar fills destroys hBack.
		Host.Step();
		Assert.True(hBack == null);
	}

	[Fact]
	public void The_second_bandage_set_counts_on_its_own_and_keeps_the_face_sad()
	{
		// The Level5 cut scripts are used, plus a limb spot with PlasterActiveScript at (-2, 3).
		Bandages("Level5", typeof(PlastManage4), ("head", typeof(CutManageHead5), 2, 3), ("mouth", typeof(CutManageMouth5), 2, 1.5f), ("belly", typeof(cutManageBelly5), 2.5f, -1f),
			("limb", typeof(PlasterActiveScript), -2, 3));
		// Pressing and releasing in place turns hint 1 off on the press and leaves both hints off
		// after the release.
		Host.Press(plaster.transform.position);
		Assert.False(hints[0].activeSelf);
		Host.Release(plaster.transform.position);
		Assert.All(hints, h => Assert.False(h.activeSelf));

		// A drop on the limb puts the bone plaster at sorting order 4.
		DragPlasterTo("limb");
		Assert.Equal(4, GameObject.Find("level 4_bone plaster").GetComponent<Renderer>().sortingOrder);
		foreach (string cut in new[] { "head", "mouth", "belly" }) { DragPlasterTo(cut); Host.Run(0.6f); }
		// The Level5 cuts keep their own count of 3, while CutManageHead.count stays at its reset
		// value 0.
		Assert.Equal(3, cutManageBelly5.count);
		Assert.Equal(0, CutManageHead.count);
		Assert.Equal(1f, bar.fillAmount);
		// Even with the bar full the face stays sad, and no Plast-tagged plaster is left.
		Assert.True(face.SadObject.activeSelf && !face.HappyObject.activeSelf);
		Assert.Null(GameObject.FindWithTag("Plast"));
	}

	/// <summary>
	/// Builds a button with a child lock image. The lock's enabled flag marks the button locked,
	/// and the picker test watches that flag turn off.
	/// </summary>
	static GameObject LockedButton(string name, bool locked)
	{
		GameObject b = UiButton(name, typeof(Image));
		Child(b, "lock", typeof(RectTransform), typeof(Image)).GetComponent<Image>().enabled = locked;
		return b;
	}

	[Fact]
	public void The_picker_dresses_the_bandage_and_a_locked_look_needs_a_watched_video()
	{
		ScrollManager sm = null;
		GameObject selected = null, open = null, locked = null;
		Sprite plain = new Sprite("plain"), stars = new Sprite("stars");
		Scene("Level1", () =>
		{
			MainCamera();
			Obj("ApplovinListner", typeof(AppLovinEventListner));
			selected = Obj("bandage", typeof(SpriteRenderer));
			selected.GetComponent<SpriteRenderer>().enabled = false;
			sm = Obj("picker", typeof(AudioSource), typeof(ScrollManager)).GetComponent<ScrollManager>();
			sm.ScrolSprtList = new List<Sprite> { plain, stars };
			sm.ObjSelected = selected;
			sm.StarParticle = Obj("star");
			sm.ObjectScale = new Vector2(0.5f, 0.5f);
			// The buttons are named 1 and 2. Clicking 1 gives plain, the first sprite in
			// ScrolSprtList, and the unlocked 2 gives stars, the second.
			open = LockedButton("1", false);
			locked = LockedButton("2", true);
			OnClick(open, sm.ShowObjectSelected);
			OnClick(locked, sm.ShowObjectSelected);
		});

		// For an open look the bandage takes plain, is switched on, is scaled to ObjectScale's
		// 0.5, and a star clone is spawned.
		Host.Click(open);
		Assert.Same(plain, selected.GetComponent<SpriteRenderer>().sprite);
		Assert.True(selected.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(0.5f, selected.transform.localScale.x);
		Assert.NotNull(GameObject.Find("star(Clone)"));

		// No video ready: a message, and a video is asked for.
		Host.Click(locked);
		Assert.NotNull(MobileNativeMessage.last);
		Assert.Same(plain, selected.GetComponent<SpriteRenderer>().sprite);

		// On the second locked click the lock is still on right after the click and off 0.1 s
		// later. Only the third click applies stars.
		Host.Click(locked);
		Assert.True(locked.transform.Find("lock").GetComponent<Image>().enabled);
		Host.Run(0.1f);
		Assert.False(locked.transform.Find("lock").GetComponent<Image>().enabled);
		Host.Click(locked);
		Assert.Same(stars, selected.GetComponent<SpriteRenderer>().sprite);
	}

	GameObject clock, needle, clockNeedleHolder, bandageTray;

	/// <summary>
	/// Builds the clock step: the tray parked at x -8.86, and the clock inactive with
	/// Level1ClockScript on both the clock and its needle child. A close button is wired to
	/// CloseScrollView, and the builder clicks it.
	/// </summary>
	void ClockScene()
	{
		Scene("Level1", () =>
		{
			MainCamera();
			face = Face();
			bandageTray = Obj("bandage tray", new Vector3(-8.86f, -2.15f, 0), typeof(PlastTrayManage5));
			bandageTray.GetComponent<PlastTrayManage5>().cotton = Obj("cotton");
			bandage = Obj("bandage", typeof(SpriteRenderer));
			scrollView = Obj("scrollview");
			clockNeedleHolder = Inactive(Obj("needle", typeof(Animator)));
			clock = Inactive(Obj("level 1_clock", typeof(AudioSource), typeof(Level1ClockScript)));
			// The needle child carries its own AudioSource and Level1ClockScript. The tests read
			// its rotation and its sound.
			needle = Child(clock, "level 1_clock_niddle", typeof(AudioSource), typeof(Level1ClockScript));
			var c = clock.GetComponent<Level1ClockScript>();
			c.bandigetrayObject = bandageTray; c.StarParticle = Obj("star"); c.FaceExpressionObject = face.gameObject; c.niddleObject = clockNeedleHolder;
			picker = Obj("picker", typeof(AudioSource), typeof(ScrollManager)).GetComponent<ScrollManager>();
			picker.scrollrect = Obj("scroll", typeof(ScrollRect)).GetComponent<ScrollRect>();
			picker.ScrollViewObj = scrollView;
			picker.ClockObject = clock;
			picker.ObjSelected = bandage;
			var close = UiButton("close");
			OnClick(close, picker.CloseScrollView);
		});
		Host.Click(GameObject.Find("close"));
	}

	[Fact]
	public void Closing_the_picker_runs_the_clock_then_it_shakes_hides_and_the_tray_comes_back()
	{
		ClockScene();
		Assert.False(scrollView.activeSelf);
		Assert.True(clock.activeSelf);
		Assert.True(needle.GetComponent<AudioSource>().isPlaying);
		// Timeline from the close click: at 3.05 s the needle's z angle is 180 to 182. At 6.05 s
		// the clock and bandage remain. At 6.25 s bandichcount is 1 and the clock sound plays. At
		// 7.25 s the clock is hidden and the bandage destroyed. At 7.85 s the tray is back at x
		// -2.75.
		Host.Run(3.05f);
		Assert.InRange(needle.transform.localRotation.eulerAngles.z, 180f, 182f);
		Host.Run(3.0f);
		Assert.True(clock.activeSelf);
		Assert.True(bandage != null);
		Host.Run(0.2f);
		Assert.Equal(1, Level1ClockScript.bandichcount);
		Assert.True(clock.GetComponent<AudioSource>().isPlaying);
		Host.Run(1.0f);
		Assert.False(clock.activeSelf);
		Assert.True(bandage == null);
		Host.Run(0.6f);
		Assert.True(bandageTray.transform.position == new Vector3(-2.75f, -2.15f, 0));
		// Checks that the face is not in the happy-only state after the first wait.
		Assert.False(face.HappyObject.activeSelf && !face.SadObject.activeSelf);
	}

	[Fact]
	public void After_the_third_wait_the_face_is_happy_and_the_clock_goes()
	{
		// This is set after GameTest's reset and before the scene loads, so this close is the
		// third wait. The count then returns to 0.
		Level1ClockScript.bandichcount = 2;
		ClockScene();
		Host.Run(6.2f);
		Assert.True(face.HappyObject.activeSelf);
		Assert.False(face.SadObject.activeSelf);
		Assert.Equal(0, Level1ClockScript.bandichcount);
		// About 7.3 s after the close the clock is destroyed, and the needle holder is shown with
		// its animator enabled.
		Host.Run(1.1f);
		Assert.True(clock == null);
		Assert.True(clockNeedleHolder.activeSelf);
		Assert.True(clockNeedleHolder.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void The_needle_stitches_the_shirt_wound_and_opens_the_shirt_game()
	{
		GameObject holder = null, stitch = null, wound = null, arrow = null, game = null;
		Scene("Level1", () =>
		{
			MainCamera();
			holder = Obj("needle holder", new Vector3(-2, -3, 0), typeof(SpriteRenderer), typeof(Animator));
			// The stitching needle is a child placed at the holder's origin, so it starts at the
			// holder's (-2, -3).
			stitch = Child(holder, "niddle", typeof(BoxCollider2D), typeof(AudioSource), typeof(Level1_Niddle));
			wound = Obj("shirt_wound", new Vector3(0, -1, 0), typeof(BoxCollider2D), typeof(Animator));
			wound.GetComponent<Animator>().enabled = false;
			wound.GetComponent<BoxCollider2D>().isTrigger = true;
			arrow = Inactive(Obj("arrow"));
			game = Inactive(Obj("shirt game"));
			var n = stitch.GetComponent<Level1_Niddle>();
			n.arrowObject = arrow; n.ShirtMiniGameList = new List<GameObject> { game }; n.StichSound = Obj("stitch", typeof(AudioSource)).GetComponent<AudioSource>();
		});

		// Pressing shows the arrow and hides the holder's sprite. Releasing away from the wound,
		// at (2, 2), snaps the needle back to (-2, -3) and hides the arrow.
		Host.Press(stitch.transform.position);
		Assert.True(arrow.activeSelf);
		Assert.False(holder.GetComponent<SpriteRenderer>().enabled);
		Host.Move(new Vector2(2, 2));
		Host.Release(new Vector2(2, 2));
		Assert.True(stitch.transform.position == new Vector3(-2, -3, 0));
		Assert.False(arrow.activeSelf);

		Host.Press(stitch.transform.position);
		Host.Move(wound.transform.position);
		// A single frame over the wound, before release, is enough to start the wound animator and
		// remove the needle's collider.
		Host.Step();
		Assert.True(wound.GetComponent<Animator>().enabled);
		Assert.Null(stitch.GetComponent<BoxCollider2D>());
		Host.Release(wound.transform.position);
		// One second after release the shirt game opens, and 1.2 s later the holder is destroyed.
		Host.Run(1.0f);
		Assert.True(game.activeSelf);
		Host.Run(1.2f);
		Assert.True(holder == null);
	}

	[Fact]
	public void The_shirt_game_picks_shirt_pattern_and_stickers_and_finishing_cheers()
	{
		ShirtMiniGame game = null;
		GameObject shirt = null, pattern = null, store = null, complete = null, shirtTab = null, patternTab = null;
		Sprite red = new Sprite("red"), dots = new Sprite("dots");
		var buttons = new Dictionary<string, GameObject>();
		Scene("Level1", () =>
		{
			MainCamera();
			face = Face();
			game = Obj("shirt game", typeof(AudioSource), typeof(ShirtMiniGame)).GetComponent<ShirtMiniGame>();
			shirt = new GameObject("shirt", typeof(RectTransform), typeof(Image));
			pattern = new GameObject("pattern", typeof(RectTransform), typeof(Image));
			pattern.GetComponent<Image>().enabled = false;
			var sticker = new GameObject("heart sticker", typeof(RectTransform), typeof(Image), typeof(DragSticker));
			store = Inactive(Obj("store"));
			complete = Inactive(Obj("level complete"));
			game.ShirtSprtList = new List<Sprite> { red, red };
			game.PatternsSprtList = new List<Sprite> { dots };
			game.StickersPrefabList = new List<GameObject> { sticker };
			game.ShirtSelected = shirt; game.PatternSelected = pattern; game.InappStore = store;
			game.Shirtsscrollview = Obj("shirts"); game.Patternsscrollview = Obj("patterns"); game.Stickersscrollview = Obj("stickers");
			game.FaceExpressionObj = face.gameObject; game.LevelCompleteParticle = Inactive(Obj("particle")); game.LevelCompleteObj = complete;
			game.homebtn = UiButton("home");
			game.Objects_toHide_List = new List<GameObject> { game.Shirtsscrollview };
			game.LockList = new List<GameObject>();
			shirtTab = UiButton("shirts tab", typeof(Image));
			patternTab = UiButton("patterns tab", typeof(Image));
			// Both tabs share one SpriteState. The asserts expect the chosen tab's Image to show
			// the pressed sprite "on" and the other tab the disabled sprite "off".
			shirtTab.GetComponent<Button>().spriteState = new SpriteState { pressedSprite = new Sprite("on"), disabledSprite = new Sprite("off") };
			patternTab.GetComponent<Button>().spriteState = shirtTab.GetComponent<Button>().spriteState;
			game.btntoHighLightList = new List<GameObject> { shirtTab, patternTab };
			OnClick(shirtTab, game.ShowShirtScrollView);
			OnClick(patternTab, game.ShowPatternsScrollView);
			// The pattern and sticker buttons are also named 1. The locked shirt button 2 opens
			// the store instead of changing the shirt.
			buttons["shirt"] = LockedButton("1", false); OnClick(buttons["shirt"], game.ShowShirt);
			buttons["locked"] = LockedButton("2", true); OnClick(buttons["locked"], game.ShowShirt);
			buttons["pattern"] = LockedButton("1", false); OnClick(buttons["pattern"], game.ShowPattern);
			buttons["sticker"] = LockedButton("1", false); OnClick(buttons["sticker"], game.ShowSticker);
			buttons["bin"] = UiButton("bin"); OnClick(buttons["bin"], game.RecyleBinBtn);
			buttons["done"] = UiButton("done"); OnClick(buttons["done"], game.CloseShirtGrid);
		});
		// After the first frame the home button is hidden until the game is finished.
		Host.Step();
		Assert.False(game.homebtn.activeSelf);

		Host.Click(patternTab);
		Assert.True(game.Patternsscrollview.activeSelf && !game.Shirtsscrollview.activeSelf);
		Assert.Equal("on", patternTab.GetComponent<Image>().sprite.name);
		Assert.Equal("off", shirtTab.GetComponent<Image>().sprite.name);

		Host.Click(buttons["shirt"]);
		Assert.Same(red, shirt.GetComponent<Image>().sprite);
		Host.Click(buttons["locked"]);
		Assert.True(store.activeSelf);
		Host.Click(buttons["pattern"]);
		Assert.True(pattern.GetComponent<Image>().enabled);
		// Two sticker clicks add two stickers under the shirt, the first at its local centre.
		Host.Click(buttons["sticker"]);
		Host.Click(buttons["sticker"]);
		Assert.Equal(2, shirt.transform.childCount);
		Assert.True(shirt.transform.GetChild(0).localPosition == Vector3.zero);

		// The bin hides the pattern at once, then clears the stickers after 0.3 s, leaving
		// StickersList empty.
		Host.Click(buttons["bin"]);
		Assert.False(pattern.GetComponent<Image>().enabled);
		Host.Run(0.3f);
		Assert.Equal(0, shirt.transform.childCount);
		Assert.Empty(game.StickersList);

		Host.Click(buttons["sticker"]);
		// Done shows the completion object and the home button and hides the shirt list. The face
		// turns happy with the cheer playing, and the shirt moves to (-1, -95). After 0.3 s the
		// stickers on it no longer have DragSticker.
		Host.Click(buttons["done"]);
		Assert.True(complete.activeSelf);
		Assert.True(game.homebtn.activeSelf);
		Assert.False(game.Shirtsscrollview.activeSelf);
		Assert.True(face.HappyObject.activeSelf);
		Assert.True(face.cheerSound.isPlaying);
		Assert.True(shirt.GetComponent<RectTransform>().localPosition == new Vector3(-1f, -95f, 0f));
		Host.Run(0.3f);
		Assert.Null(shirt.transform.GetChild(0).GetComponent<DragSticker>());
	}

	[Fact]
	public void Level_end_adds_a_star_then_a_tap_shows_an_ad_and_fades_to_the_map()
	{
		GameObject panel = null, thanks = null, starsbg = null, loader = null, home = null;
		// Map is registered but not loaded, so the fade at the end has a scene to open.
		Host.Register("Map", () => MainCamera());
		Scene("Level2", () =>
		{
			MainCamera();
			loader = Obj("AdmobLoader", typeof(AdmobIntersitialLoader));
			starsbg = Obj("starsbg", typeof(Animator), typeof(AudioSource));
			starsbg.GetComponent<Animator>().enabled = false;
			var stars = new GameObject("stars", typeof(RectTransform), typeof(Text));
			var flight = new GameObject("star flight", typeof(RectTransform), typeof(Image), typeof(Animator));
			home = UiButton("home");
			panel = Inactive(Obj("level complete"));
			thanks = Child(Child(panel, "frame"), "thanks", typeof(BoxCollider2D), typeof(AudioSource), typeof(LevelCompleteDialogue));
			// A second LevelCompleteDialogue sits at (9, 9), away from the tap point, beside the
			// one on the thanks button. Both get the same references.
			var show = Obj("showLevelCompleteDialogue", new Vector3(9, 9, 0), typeof(LevelCompleteDialogue));
			foreach (var d in new[] { show.GetComponent<LevelCompleteDialogue>(), thanks.GetComponent<LevelCompleteDialogue>() })
			{
				d.starsbg = starsbg; d.stars = stars; d.starsanimation = flight; d.LevelCompleteDiaglogueObject = panel; d.homebtn = home;
			}
		});
		// With a fresh prefs folder the stars text reads 5 after one frame and home is hidden. The
		// panel shows within 4.1 s.
		Host.Step();
		Assert.False(home.activeSelf);
		Assert.Equal("5", GameObject.Find("stars").GetComponent<Text>().text);
		Host.Run(4.1f);
		Assert.True(panel.activeSelf);

		// After the first tap no interstitial is shown yet. 3.3 s later the saved stars and the
		// text go from 5 to 6, and the starsbg animator starts.
		Host.Tap(thanks);
		Assert.Equal(0, loader.GetComponent<AdmobIntersitialLoader>().interstitialsShown);
		Host.Run(3.3f);
		Assert.Equal(6, PlayerPrefs.GetInt("stars"));
		Assert.Equal("6", GameObject.Find("stars").GetComponent<Text>().text);
		Assert.True(starsbg.GetComponent<Animator>().enabled);

		// The second tap shows one interstitial and shrinks thanks to 0.8. The panel is destroyed
		// within 0.35 s, and Map loads within 1.5 s more.
		Host.Tap(thanks);
		Assert.Equal(1, loader.GetComponent<AdmobIntersitialLoader>().interstitialsShown);
		Assert.Equal(0.8f, thanks.transform.localScale.x);
		Host.Run(0.35f);
		Assert.True(panel == null);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Map", 1.5f));
	}

	[Fact]
	public void A_full_bar_saves_level_one_and_returns_to_the_map_after_three_seconds()
	{
		Image full = null;
		GameObject happy = null, sad = null, home = null, sound = null;
		Host.Register("Map", () => MainCamera());
		Scene("Level1", () =>
		{
			MainCamera();
			full = Img("bar");
			var u = Obj("unlocker", typeof(UnlockerLevel2)).GetComponent<UnlockerLevel2>();
			u.Front = full; u.homeButton = home = Inactive(Obj("home")); u.smLip = happy = Inactive(Obj("smile"));
			u.sdLip = sad = Obj("sad"); u.snd = sound = Inactive(Obj("sound"));
		});
		// While the bar stays empty for 1 s, SavedLeve1 is not saved.
		Host.Run(1f);
		Assert.Equal(0, PlayerPrefs.GetInt("SavedLeve1"));
		// Filling the bar makes one frame enough to save SavedLeve1 as 1 and switch to the smile,
		// home and sound. The scene stays Level1 until Map loads within 3.5 s.
		full.fillAmount = 0.33f + 0.33f + 0.34f;
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("SavedLeve1"));
		Assert.True(happy.activeSelf && !sad.activeSelf && home.activeSelf && sound.activeSelf);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Map", 3.5f));
	}
}
