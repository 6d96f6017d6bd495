/*
 * Drives levels 2 to 5 through a scripted host. Each test builds a scene, sets the level scripts'
 * fields by hand, then presses, moves, taps and releases at world positions and advances time with
 * Step, Run and RunUntil. Assertions check what each tool step switches on or off, which sprites
 * and fills it changes, which PlayerPrefs keys it saves and which objects are destroyed once the
 * step is over. The face field is shared by the tests and set again inside each scene builder that
 * uses it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

/// <summary>The steps of levels 2, 3, 4 and 5.</summary>
public class Level2to5Tests : GameTest
{
	/// <summary>
	/// Expression object from the current scene builder; level scripts get its game object as
	/// FaceExpressionObject, and the tests read HurtObject and HappyObject from it.
	/// </summary>
	CharacterExpressions face;

	/// <summary>
	/// A SpriteRenderer and a BoxCollider2D come first, then the extra types in order. Passing
	/// BoxCollider2D again gives the object a second collider, which is how the plucker gets the
	/// one indexed later.
	/// </summary>
	static GameObject Tool(string name, Vector3 at, params System.Type[] components)
	{
		var types = new List<System.Type> { typeof(SpriteRenderer), typeof(BoxCollider2D) };
		types.AddRange(components);
		return Obj(name, at, types.ToArray());
	}

	/// <summary>
	/// Three bee taps only kill those bees, and the fourth brings the plucker and stops the music.
	/// Each insect is then carried from the kid to the tray, and the fourth drop makes the face
	/// happy, shows the towel and clears the tools.
	/// </summary>
	[Fact]
	public void Level2_bees_bring_the_plucker_and_four_insects_in_the_tray_bring_the_towel()
	{
		var bees = new List<GameObject>();
		GameObject plucker = null, tray = null, towel = null, music = null;
		var insects = new List<GameObject>();
		// Both sprites are shared by the plucker, the tray and every insect, so the Same asserts
		// can tell which of the two the plucker shows.
		Sprite empty = new Sprite("plucker"), holding = new Sprite("plucker with insect");
		Scene("Level2", () =>
		{
			MainCamera();
			face = Face();
			music = Obj("level 2_BG", typeof(AudioSource));
			Obj("bee_die_smoke", new Vector3(20, 20, 0), typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = new Sprite("smoke");
			// Bees sit at x = i * 1.5 - 2, giving -2, -0.5, 1 and 2.5 on y 3.5.
			for (int i = 0; i < 4; i++) bees.Add(Tool("bee" + i, new Vector3(i * 1.5f - 2, 3.5f, 0), typeof(Animator), typeof(AudioSource), typeof(FlyScript), typeof(Smoke)));
			towel = Inactive(Obj("towel"));
			// The plucker starts inactive, and only the fourth bee turns it on.
			plucker = Inactive(Tool("plucker", new Vector3(-2.39f, 2.58f, 0), typeof(BoxCollider2D), typeof(AudioSource), typeof(PluckerL2)));
			plucker.GetComponent<SpriteRenderer>().sprite = empty;
			// Index 1 is the second BoxCollider2D, the one added by the extra type in the list
			// passed to Tool.
			plucker.GetComponents<BoxCollider2D>()[1].enabled = false;
			var p = plucker.GetComponent<PluckerL2>();
			p.towel = towel; p.FaceExpressionObject = face.gameObject; p.arrows = new List<GameObject> { Obj("arrow") }; p.duration = 2;
			var pin = Obj("plucker in", typeof(PluckerIn)).GetComponent<PluckerIn>();
			pin.plucker = plucker;
			Obj("insect_Trary", typeof(SpriteRenderer));
			tray = Tool("tray 1", new Vector3(-5.21f, -1.64f, 0), typeof(TrayL2));
			tray.GetComponent<BoxCollider2D>().isTrigger = true;
			tray.GetComponent<TrayL2>().pluckerOut = holding;
			tray.GetComponent<TrayL2>().pluckerIn = empty;
			foreach (string n in new[] { "insect_", "insect_1", "insect_2", "insect_3" })
			{
				// Insects line up at x = count * 1.2 - 1: -1, 0.2, 1.4 and 2.6.
				var insect = Tool(n, new Vector3(insects.Count * 1.2f - 1, 0, 0), typeof(AudioSource), typeof(InsectScript));
				insect.GetComponent<BoxCollider2D>().isTrigger = true;
				var s = insect.GetComponent<InsectScript>();
				s.pluckerIn = empty; s.pluckerOut = holding; s.plucker = plucker; s.myTray = tray;
				s.FaceExpressionObject = face.gameObject; s.ouchSound = insect.GetComponent<AudioSource>();
				insects.Add(insect);
			}
		});

		// Only the first three bees are tapped here, so the plucker must stay hidden.
		for (int i = 0; i < 3; i++) Host.Tap(bees[i].transform.position);
		Host.Step();
		Assert.False(plucker.activeSelf);
		Assert.False(bees[0].GetComponent<Collider2D>().enabled);
		Assert.Equal("smoke", bees[0].GetComponent<SpriteRenderer>().sprite.name);
		// The dead bee still exists at this point and is fading, so its alpha is below 1.
		Assert.True(Alpha(bees[0]) < 1);
		Host.Tap(bees[3].transform.position);
		Host.Step();
		Assert.True(plucker.activeSelf);
		Assert.False(music.GetComponent<AudioSource>().enabled);

		foreach (GameObject insect in insects)
		{
			// Each round starts from the plucker's current position, wherever the previous release
			// left it.
			Host.Press(plucker.transform.position);
			// The pointer goes 0.2 right of and 0.5 below the insect's centre. The grab swaps in
			// the holding sprite and shows the hurt face.
			Host.Move(insect.transform.position + new Vector3(0.2f, -0.5f, 0));
			Host.Step();
			Assert.Same(holding, plucker.GetComponent<SpriteRenderer>().sprite);
			Assert.True(face.HurtObject.activeSelf);
			// The tray slides from x -5.21 to -3.11, and the test waits up to three seconds for it
			// to arrive before dropping the insect on it.
			Assert.True(Host.RunUntil(() => tray.transform.position == new Vector3(-3.11f, -1.64f, 0), 3f));
			Host.Move(tray.transform.position + new Vector3(0.2f, -0.5f, 0));
			Host.Step();
			// Over the tray the plucker is back to the empty sprite before the release.
			Assert.Same(empty, plucker.GetComponent<SpriteRenderer>().sprite);
			Host.Release(tray.transform.position);
		}
		// The tray counts one per dropped insect, so four rounds give 4.
		Assert.Equal(4, tray.GetComponent<TrayL2>().count);
		Assert.True(face.HappyObject.activeSelf);
		// At 0.5 s the towel is shown, and only after another 0.6 s are the plucker and the tray
		// destroyed.
		Host.Run(0.5f);
		Assert.True(towel.activeSelf);
		Host.Run(0.6f);
		Assert.True(plucker == null && tray == null);
	}

	[Fact]
	public void Level2_seven_creamed_wounds_enable_the_spoon_and_the_emptied_spoon_saves_the_level()
	{
		GameObject cream = null, spoon = null, kid = null, done = null;
		var wounds = new List<GameObject>();
		Scene("Level2", () =>
		{
			MainCamera();
			face = Face();
			cream = Tool("tube", new Vector3(-2.47f, 2.58f, 0), typeof(AudioSource), typeof(Cream));
			cream.tag = "Cream";
			var c = cream.GetComponent<Cream>();
			c.creamOpen = new Sprite("open"); c.creamClose = new Sprite("closed"); c.arrows = new List<GameObject>(); c.duration = 1;
			for (int i = 0; i < 7; i++)
			{
				// Wounds at x = i - 3 span -3 to 3 in steps of 1 on y -3.5. Each has a 0.5 by 0.5
				// trigger box that stays off until the tube opens.
				var w = Tool("wound" + i, new Vector3(i - 3, -3.5f, 0), typeof(AudioSource), typeof(WoundClear));
				w.tag = "Wnd";
				w.GetComponent<BoxCollider2D>().enabled = false;
				w.GetComponent<BoxCollider2D>().isTrigger = true;
				w.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
				wounds.Add(w);
			}
			kid = Obj("level 2_kid", new Vector3(0, 1, 0), typeof(BoxCollider2D));
			kid.tag = "Kid";
			kid.GetComponent<Collider2D>().enabled = false;
			done = Inactive(Obj("level complete"));
			// The spoon script starts disabled, and the cream step enables it half a second after
			// the release.
			spoon = Tool("spoon-filled", new Vector3(1.71f, -1.64f, 0), typeof(BoxCollider2D), typeof(AudioSource), typeof(AudioSource), typeof(SpoonScript));
			spoon.GetComponent<SpoonScript>().enabled = false;
			spoon.GetComponent<SpoonScript>().LipsOpen = Inactive(Obj("lips"));
			spoon.GetComponent<SpoonScript>().FaceExpressionObject = face.gameObject;
			spoon.GetComponent<SpoonScript>().levelcompletedialogue = done;
		});
		Host.Step();

		// Pressing the tube alone opens it and turns the wound colliders on, before any move.
		Host.Press(cream.transform.position);
		Assert.Equal("open", cream.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(wounds[0].GetComponent<Collider2D>().enabled);
		// The pointer sits 0.7 above each wound in turn with a step after each move.
		// WoundClear.count is a static counter that reaches 7.
		foreach (GameObject w in wounds) { Host.Move(w.transform.position + new Vector3(0, 0.7f, 0)); Host.Step(); }
		Assert.Equal(7, WoundClear.count);
		// Releasing away from the wounds at (0, 3) turns their colliders off again.
		Host.Release(new Vector2(0, 3));
		Assert.False(wounds[0].GetComponent<Collider2D>().enabled);
		Host.Run(0.5f);
		Assert.True(spoon.GetComponent<SpoonScript>().enabled);
		// Two seconds later the tube is destroyed and the static count is back at 0.
		Host.Run(2f);
		Assert.True(cream == null);
		Assert.Equal(0, WoundClear.count);

		// The spoon is held one unit right of the kid for 2.1 s, long enough to fade to zero
		// alpha, and only then released on the kid.
		Host.Press(spoon.transform.position);
		Host.Move(kid.transform.position + new Vector3(1, 0, 0));
		Host.Run(2.1f);
		Assert.True(Alpha(spoon) <= 0);
		Host.Release(kid.transform.position);
		Assert.True(face.HappyObject.activeSelf);
		Assert.True(done.activeSelf);
		Host.Run(1.1f);
		// The save lands after a further 1.1 s, at the same time as the spoon and every wound are
		// destroyed.
		Assert.Equal(1, PlayerPrefs.GetInt("SavedLeve2"));
		Assert.True(spoon == null);
		Assert.All(wounds, w => Assert.True(w == null));
	}

	[Fact]
	public void Level3_stethoscope_then_xray_fill_their_meters_and_the_spoon_saves_and_asks_for_a_rating()
	{
		GameObject card = null, stetho = null, xray = null, kid = null, bg = null, spoon = null, spoonFilled = null, holder = null, rate = null, part = null;
		Image meter = null, xmeter = null;
		Scene("Level3", () =>
		{
			MainCamera();
			face = Face();
			Obj("dialogue_bg");
			// The card sits at (0, 6); tapping it after one second enables the stethoscope script.
			card = Obj("card", new Vector3(0, 6, 0), typeof(BoxCollider2D), typeof(StoryScript3));
			// The kid has two colliders, and the second is switched off once the x-ray arrives.
			kid = Obj("DoctorKids_character_kid boy 1", new Vector3(0, -1, 0), typeof(BoxCollider2D), typeof(BoxCollider2D));
			meter = Img("meter");
			xmeter = Img("xray meter");
			// The x-ray background at (0, 3.5) carries the BG tag. Both the stethoscope hold at
			// (0.2, 3.7) and the x-ray drags land on it.
			bg = Obj("xray bg", new Vector3(0, 3.5f, 0), typeof(BoxCollider2D));
			bg.tag = "BG";
			holder = Obj("spoon holder", typeof(CCMoveTo));
			holder.GetComponent<CCMoveTo>().enabled = false;
			Obj("ice_pack 1");
			// The spoon is parented to the holder, so the holder's CCMoveTo, enabled at the end,
			// moves it along.
			spoon = Inactive(Tool("spoon", new Vector3(1.87f, -1.5f, 0), typeof(AudioSource), typeof(AudioSource), typeof(SpoonL3Script)));
			spoon.transform.parent = holder.transform;
			spoonFilled = Child(spoon, "spoon-filled", typeof(SpriteRenderer));
			var sp = spoon.GetComponent<SpoonL3Script>();
			sp.mouthOpen = Inactive(Obj("mouth")); sp.part = part = Inactive(Obj("hearts")); sp.rateusDialogue = rate = Obj("rate us", new Vector3(20, 20, 0));
			sp.FaceExpressionObject = face.gameObject;
			// The x-ray has two scripts: xray1 is active first, and XrayToolScritp takes over once
			// the x-ray reaches the background.
			xray = Inactive(Tool("xray", new Vector3(-2.067f, 2.063f, 0), typeof(BoxCollider2D), typeof(AudioSource), typeof(AudioSource), typeof(xray1), typeof(XrayToolScritp)));
			xray.GetComponent<XrayToolScritp>().enabled = false;
			xray.GetComponent<xray1>().ring = Obj("xring", typeof(SpriteRenderer));
			xray.GetComponent<xray1>().hButton = Inactive(Obj("xhelp"));
			var xt = xray.GetComponent<XrayToolScritp>();
			// nextTool links the x-ray to the spoon, which appears only once the x-ray meter is
			// full.
			xt.back = Obj("xback"); xt.front = xmeter; xt.nextTool = spoon;
			stetho = Tool("Check Up_tool_stethoscope", new Vector3(1.37f, -7.27f, 0), typeof(AudioSource), typeof(AudioSource), typeof(StethoScopeScript));
			stetho.GetComponent<BoxCollider2D>().isTrigger = true;
			var st = stetho.GetComponent<StethoScopeScript>();
			st.enabled = false;
			// The stethoscope's thermoMeter field holds the x-ray, the tool it brings once its
			// meter is full.
			st.hButton = Inactive(Obj("help")); st.thermoMeter = xray; st.back = Inactive(Obj("back")); st.front = meter;
			st.ring = Obj("ring", typeof(SpriteRenderer)); st.FaceExpressionObject = face.gameObject;
		});

		Host.Run(1f);
		Host.Tap(card.transform.position);
		Assert.True(stetho.GetComponent<StethoScopeScript>().enabled);
		Host.Step();
		// The interstitial flag is set on the step after the card is tapped.
		Assert.True(AddMap.flaginterstitial);

		// Held on the kid, the stethoscope fills the meter; full and released, it brings the x-ray.
		Host.Press(stetho.transform.position);
		Host.Move(new Vector2(0.2f, 3.7f));
		// A hold of 4.1 s fills the meter to exactly 1.
		Host.Run(4.1f);
		Assert.Equal(1f, meter.fillAmount);
		Host.Release(new Vector2(0.2f, 3.7f));
		Host.Run(0.6f);
		Assert.True(xray.activeSelf);
		Assert.False(kid.GetComponents<Collider2D>()[1].enabled);

		// The first contact with the background only switches xray1 off and XrayToolScritp on. The
		// meter fills during the next hold.
		Host.Step();
		Host.Press(xray.transform.position);
		Host.Move(bg.transform.position);
		Host.Step();
		Assert.True(xray.GetComponent<XrayToolScritp>().enabled && !xray.GetComponent<xray1>().enabled);
		Host.Release(bg.transform.position);
		Host.Press(xray.transform.position);
		Host.Move(bg.transform.position);
		Host.Run(1f);
		// One second of holding gives a fill between 0.2 and 0.3, roughly a quarter.
		Assert.InRange(xmeter.fillAmount, 0.2f, 0.3f);
		Host.Release(bg.transform.position);
		Host.Run(0.5f);
		// The fill is kept after the release, and the spoon stays hidden until the meter is full.
		Assert.InRange(xmeter.fillAmount, 0.2f, 0.3f);
		Assert.False(spoon.activeSelf);
		// From about a quarter, the remaining three quarters take about three more seconds at that
		// rate, hence the 3.2 passed to DragTo.
		DragTo(xray, bg.transform.position, 3.2f);
		Host.Step();
		Assert.True(spoon.activeSelf);

		Host.Step();
		Host.Press(spoon.transform.position);
		Host.Move(kid.transform.position + new Vector3(1, 0, 0));
		Host.Run(2.1f);
		Host.Release(kid.transform.position);
		Assert.True(face.HappyObject.activeSelf);
		// The save key, the hearts and the holder's move all appear one step after the release.
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("unl3"));
		Assert.True(part.activeSelf);
		Assert.True(holder.GetComponent<CCMoveTo>().enabled);
		Host.Run(0.5f);
		// Exactly one clone of the rate-us dialogue exists half a second later, so it is created
		// once.
		Assert.Single(System.Array.FindAll((Transform[])Object.FindObjectsOfType(typeof(Transform)), t => t.gameObject.name == "rate us(Clone)"));
	}

	[Fact]
	public void Level4_cotton_fills_the_bar_then_the_plaster_on_the_limb_saves_and_opens_its_game()
	{
		GameObject cotton = null, trayObject = null, hBack = null, plaster = null, limb = null, game = null, home = null, later = null;
		Image bar = null;
		var wounds = new List<GameObject>();
		Scene("Level4", () =>
		{
			MainCamera();
			face = Face();
			bar = Img("bar");
			hBack = Inactive(Obj("bar back"));
			// The tray starts inactive at x -8.86 and slides in to -2.75 after the cotton step.
			trayObject = Inactive(Obj("tray", new Vector3(-8.86f, -2.15f, 0), typeof(PlastTrayManage5)));
			trayObject.GetComponent<PlastTrayManage5>().cotton = Obj("tray cotton");
			cotton = Tool("cotton", new Vector3(-2.17f, 2.57f, 0), typeof(AudioSource), typeof(AudioSource), typeof(CottonManager4));
			cotton.tag = "Cotton";
			// A 4 by 1 collider centred on x 0 spans x -2 to 2, so at y -2 it covers all three
			// wounds at x -1, 0 and 1 at once.
			cotton.GetComponent<BoxCollider2D>().size = new Vector2(4, 1);
			var c = cotton.GetComponent<CottonManager4>();
			c.hBack = hBack; c.hFront = bar; c.arrows = new List<GameObject>(); c.FaceExpressionObject = face.gameObject; c.trayObject = trayObject;
			for (int i = 0; i < 3; i++)
			{
				// Wounds sit at x -1, 0 and 1 on y -2, and each one writes to the same bar.
				var w = Tool("wound" + i, new Vector3(i - 1, -2, 0), typeof(WoundClean4));
				w.GetComponent<BoxCollider2D>().isTrigger = true;
				w.GetComponent<WoundClean4>().hFront = bar;
				w.GetComponent<WoundClean4>().part = Inactive(Obj("sparkle" + i));
				wounds.Add(w);
			}
			limb = Obj("limb", new Vector3(2, 3, 0), typeof(BoxCollider2D));
			home = Inactive(Obj("home"));
			later = Inactive(Obj("finished plaster"));
			game = Inactive(Obj("plaster game", typeof(SmanageScript)));
			var sm = game.GetComponent<SmanageScript>();
			sm.plaster = later; sm.sceneOut = Obj("scene"); sm.scene = new List<GameObject> { Obj("old scene") }; sm.homeButton = home;
			plaster = Inactive(Tool("plaster", new Vector3(-2.41f, 2.38f, 0), typeof(AudioSource), typeof(PlasterMove)));
			var pm = plaster.GetComponent<PlasterMove>();
			pm.plast = plaster; pm.ring = Obj("ring", typeof(SpriteRenderer)); pm.PlasterMiniGame = game; pm.tray = Obj("cotton tray");
		});
		Host.Step();

		// Pressing the cotton shows the bar's back before any stroke.
		Host.Press(cotton.transform.position);
		Assert.True(hBack.activeSelf);
		// Fifteen strokes down to the wound row at y -2 and back up to y 1 fill the bar to 1 and
		// fade every wound.
		for (int pass = 0; pass < 15; pass++) { Host.Move(new Vector2(0, -2)); Host.Move(new Vector2(0, 1)); }
		Assert.Equal(1f, bar.fillAmount);
		Assert.All(wounds, w => Assert.True(Alpha(w) <= 0));
		Host.Step();
		// The sparkle of a cleaned wound appears one step later.
		Assert.True(wounds[0].GetComponent<WoundClean4>().part.activeSelf);
		Host.Release(new Vector2(0, 1));
		Assert.True(face.HappyObject.activeSelf);
		Assert.True(trayObject.activeSelf);
		// After 0.6 s the tray has moved from x -8.86 to -2.75 and the bar's back is destroyed.
		Host.Run(0.6f);
		Assert.True(trayObject.transform.position == new Vector3(-2.75f, -2.15f, 0));
		Assert.True(hBack == null);

		plaster.SetActive(true);
		Host.Step();
		Host.Press(plaster.transform.position);
		// Reaching the limb at an offset of (0.5, -0.5) saves SavedLeve5, opens the plaster game
		// and disables the plaster collider, all in one step.
		Host.Move(limb.transform.position + new Vector3(0.5f, -0.5f, 0));
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("SavedLeve5"));
		Assert.True(game.activeSelf);
		Assert.False(plaster.GetComponent<Collider2D>().enabled);
		Host.Release(limb.transform.position);
		// 2.1 s after the release the home button and the finished plaster show and the game
		// object is destroyed.
		Host.Run(2.1f);
		Assert.True(home.activeSelf && later.activeSelf);
		Assert.True(game == null);
	}

	[Fact]
	public void Level5_nuts_tyres_petrol_and_welding_save_the_level_and_show_level_complete()
	{
		GameObject opener = null, nut = null, nut1 = null, tight = null, tyre1 = null, tyre2 = null, lowTyre = null, lowTyre1 = null, openerDone = null;
		GameObject handle = null, hole = null, welder = null, dialog = null, part = null, bgSound = null;
		var scratches = new List<GameObject>();
		Image gauge = null;
		Scene("Level5", () =>
		{
			MainCamera();
			// The two puncture objects share a name prefix; the nut step removes the one named
			// exactly tyre puncture_ambulance.
			Obj("tyre puncture_ambulance", new Vector3(4, 4, 0));
			Obj("tyre puncture_ambulance 1", new Vector3(4, 4, 0));
			lowTyre = Inactive(Obj("new tyre"));
			lowTyre1 = Inactive(Obj("new tyre 1"));
			tyre1 = Obj("tyre a", new Vector3(3, 0, 0));
			tyre2 = Obj("tyre b", new Vector3(3, 1, 0));
			opener = Tool("nut_opener", new Vector3(-2.3f, 2.8f, 0), typeof(AudioSource), typeof(NuttOpnerScript));
			opener.tag = "opner";
			var o = opener.GetComponent<NuttOpnerScript>();
			o.tyre1 = tyre1; o.tyre2 = tyre2; o.soundM = openerDone = Inactive(Obj("opener done")); o.arrows = new List<GameObject>(); o.duration = 1;
			// The two loose nuts have Rigidbody2D bodies set to kinematic. After the opener pass,
			// the first one ends up below its start at y -3.
			nut = Tool("nut", new Vector3(0, -3, 0), typeof(AudioSource), typeof(Animator), typeof(Rigidbody2D), typeof(NuttScript));
			nut1 = Tool("nut 1", new Vector3(1.5f, -3, 0), typeof(AudioSource), typeof(Animator), typeof(Rigidbody2D), typeof(NutScript1));
			tight = Tool("new nut", new Vector3(-1.5f, -3, 0), typeof(AudioSource), typeof(Animator), typeof(NutTightScript));
			// Every nut starts with its Animator off, so an enabled Animator shows which nut the
			// opener has turned.
			foreach (var n in new[] { nut, nut1, tight }) { n.GetComponent<BoxCollider2D>().isTrigger = true; n.GetComponent<Animator>().enabled = false; }
			foreach (var n in new[] { nut, nut1 }) n.GetComponent<Rigidbody2D>().isKinematic = true;
			nut.GetComponent<NuttScript>().tyerLow = lowTyre;
			nut1.GetComponent<NutScript1>().tyerLow1 = lowTyre1;
			Obj("background", new Vector3(0, 20, 0), typeof(BoxCollider2D)).tag = "BG";
			gauge = Img("gauge");
			hole = Tool("petrol_place_closed", new Vector3(0, 1, 0), typeof(AudioSource), typeof(PetrolHole));
			hole.GetComponent<BoxCollider2D>().isTrigger = true;
			hole.GetComponent<PetrolHole>().hFront = gauge;
			// Scratches sit at x -1.5, 0 and 1.5 on y -1.
			for (int i = 1; i <= 3; i++) scratches.Add(Tool("scractch_" + i, new Vector3(i * 1.5f - 3, -1, 0)));
			welder = Tool("welder_tool", new Vector3(-1.77f, 2.8f, 0), typeof(Animator), typeof(AudioSource), typeof(AudioSource), typeof(WeldingScritp));
			welder.GetComponent<BoxCollider2D>().isTrigger = true;
			var w = welder.GetComponent<WeldingScritp>();
			// Welding starts disabled, and the petrol step enables it.
			w.enabled = false;
			w.scratch1 = scratches[0]; w.scratch2 = scratches[1]; w.scratch3 = scratches[2];
			w.levelcompletedialogobj = dialog = Inactive(Obj("level complete")); w.part = part = Inactive(Obj("stars"));
			w.soundM = Inactive(Obj("welded")); w.arrows = new List<GameObject>(); w.wTool = new Sprite("welder"); w.duration = 1;
			handle = Inactive(Tool("petrol_tool", new Vector3(0.5f, -5.93f, 0), typeof(AudioSource), typeof(PetrolHandle)));
			var h = handle.GetComponent<PetrolHandle>();
			h.open2 = new Sprite("open"); h.holeClose = new Sprite("closed"); h.front = gauge; h.soundM = bgSound = Inactive(Obj("petrol done")); h.hBAck = Inactive(Obj("gauge back"));
		});
		Host.Step();

		// One press sweeps the opener past the new nut and then both loose nuts, each 0.4 left of
		// its centre, before releasing away at (-3, 0).
		Host.Press(opener.transform.position);
		Host.Move(tight.transform.position + new Vector3(-0.4f, 0, 0));
		Host.Move(nut.transform.position + new Vector3(-0.4f, 0, 0));
		Host.Move(nut1.transform.position + new Vector3(-0.4f, 0, 0));
		Host.Release(new Vector2(-3, 0));
		Assert.True(tight.GetComponent<Animator>().enabled);
		// tyreCount is static on NuttScript and reads 1 after this pass.
		Assert.Equal(1, NuttScript.tyreCount);
		// Within 2.1 s both nut colliders are off, the loose nut has fallen below y -3, both new
		// tyres show and the puncture object is gone.
		Host.Run(2.1f);
		Assert.False(nut.GetComponent<Collider2D>().enabled);
		Assert.False(tight.GetComponent<Collider2D>().enabled);
		Assert.True(nut.transform.position.y < -3);
		Assert.True(lowTyre.activeSelf && lowTyre1.activeSelf);
		Assert.Null(GameObject.Find("tyre puncture_ambulance"));

		// The tyre change animation takes both tyres off; then the opener leaves.
		tyre1.transform.position = tyre2.transform.position = new Vector3(4.5f, -1.69f, 0);
		Host.Step();
		Assert.True(openerDone.activeSelf);

		handle.SetActive(true);
		Host.Step();
		Host.Press(handle.transform.position);
		// Over the hole, at an offset of (1, 2), the hole sprite switches to open at once, without
		// a step.
		Host.Move(hole.transform.position + new Vector3(1, 2, 0));
		Assert.Equal("open", hole.GetComponent<SpriteRenderer>().sprite.name);
		Host.Run(2.5f);
		// After 2.5 s the gauge is near half, so it fills at about 0.2 per second and needs about
		// five seconds in all.
		Assert.InRange(gauge.fillAmount, 0.45f, 0.55f);
		// Another 2.6 s, 5.1 s in total, brings the gauge to 1 before the release.
		Host.Run(2.6f);
		Host.Release(new Vector2(1, 3));
		Assert.Equal(1f, gauge.fillAmount);
		Host.Run(0.5f);
		// Half a second after the gauge is full, the petrol-done object shows and welding is
		// enabled.
		Assert.True(bgSound.activeSelf);
		Assert.True(welder.GetComponent<WeldingScritp>().enabled);

		Host.Step();
		Host.Press(welder.transform.position);
		// The pointer passes 1.5 left of and 0.5 below each scratch, all three in one press.
		foreach (GameObject s in scratches) Host.Move(s.transform.position - new Vector3(1.5f, 0.5f, 0));
		Host.Release(new Vector2(0, 3));
		// The save and the dialog come on release; the stars and the destroyed scratches follow
		// within 0.6 s.
		Assert.Equal(1, PlayerPrefs.GetInt("SavedLeve15"));
		Assert.True(dialog.activeSelf);
		Host.Run(0.6f);
		Assert.True(part.activeSelf);
		Assert.All(scratches, s => Assert.True(s == null));
	}

	/// <summary>
	/// Here the welder script is left enabled from the start, so no petrol step comes first.
	/// </summary>
	[Fact]
	public void Welding_two_of_three_scratches_does_not_finish_the_level()
	{
		GameObject welder = null;
		var scratches = new List<GameObject>();
		Scene("Level5", () =>
		{
			MainCamera();
			// A petrol_place_closed object is placed at (9, 9), away from the welder's path.
			Obj("petrol_place_closed", new Vector3(9, 9, 0), typeof(BoxCollider2D));
			for (int i = 1; i <= 3; i++) scratches.Add(Tool("scractch_" + i, new Vector3(i * 1.5f - 3, -1, 0)));
			welder = Tool("welder_tool", new Vector3(-1.77f, 2.8f, 0), typeof(Animator), typeof(AudioSource), typeof(AudioSource), typeof(WeldingScritp));
			var w = welder.GetComponent<WeldingScritp>();
			w.scratch1 = scratches[0]; w.scratch2 = scratches[1]; w.scratch3 = scratches[2];
			w.levelcompletedialogobj = Inactive(Obj("level complete")); w.arrows = new List<GameObject>();
		});
		Host.Step();
		Host.Press(welder.transform.position);
		// Only the first and third scratches are touched; the middle one at x 0 is skipped.
		Host.Move(scratches[0].transform.position - new Vector3(1.5f, 0.5f, 0));
		Host.Move(scratches[2].transform.position - new Vector3(1.5f, 0.5f, 0));
		Host.Release(new Vector2(0, 3));
		// Without all three scratches, SavedLeve15 stays 0 and the skipped scratch keeps some
		// alpha.
		Assert.Equal(0, PlayerPrefs.GetInt("SavedLeve15"));
		Assert.True(Alpha(scratches[1]) > 0);
		Host.Run(0.5f);
		// Half a second after the release the welder is back at its start, (-1.77, 2.8).
		Assert.True(welder.transform.position == new Vector3(-1.77f, 2.8f, 0));
	}

	[Fact]
	public void Level5_spoon_emptied_on_the_kid_brings_the_tray_and_a_sound_plays_while_touched()
	{
		GameObject spoon = null, holder = null, tray = null, mouth = null, kid = null;
		Scene("Level5", () =>
		{
			MainCamera();
			holder = Obj("spoon holder", typeof(CCMoveTo));
			holder.GetComponent<CCMoveTo>().enabled = false;
			spoon = Tool("spoon-filled", new Vector3(1.76f, -1.8f, 0), typeof(BoxCollider2D), typeof(AudioSource), typeof(AudioSource), typeof(SpoonL5));
			spoon.transform.parent = holder.transform;
			var s = spoon.GetComponent<SpoonL5>();
			s.tray = tray = Inactive(Obj("tray")); s.mOpen = mouth = Inactive(Obj("mouth open"));
			// The kid has a SoundScript and its own AudioSource, which plays only while the spoon
			// touches it.
			kid = Obj("kid", new Vector3(0, 2, 0), typeof(BoxCollider2D), typeof(AudioSource), typeof(SoundScript));
		});
		Host.Step();
		Host.Press(spoon.transform.position);
		// (1, 2) is one unit right of the kid's centre at (0, 2).
		Host.Move(new Vector2(1, 2));
		Host.Step();
		Assert.True(mouth.activeSelf);
		Assert.True(kid.GetComponent<AudioSource>().isPlaying);
		// 2.1 s of contact fades the spoon out. The tray and the holder's move come 0.6 s after
		// the release, by which time the kid's sound has also stopped.
		Host.Run(2.1f);
		Assert.True(Alpha(spoon) <= 0);
		Host.Release(new Vector2(1, 2));
		Host.Run(0.6f);
		Assert.True(tray.activeSelf);
		Assert.True(holder.GetComponent<CCMoveTo>().enabled);
		Assert.False(kid.GetComponent<AudioSource>().isPlaying);
	}
}
