using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

/// <summary>Jobs 11 to 16: story cards, germs, bandages, the picker and clock, the shirt and the level end.</summary>
public class Level1Tests : GameTest
{
	[Theory]
	[InlineData(typeof(StoryRemover), "towel", 0f)]
	[InlineData(typeof(StoryMove), "smoke", 0f)]
	[InlineData(typeof(StoryL4), "towel", 0f)]
	[InlineData(typeof(Story5Move), "tool", 0f)]
	[InlineData(typeof(StoryMGScript), "twl", -0.1f)]
	public void A_story_card_slides_in_and_a_tap_brings_the_first_tool(Type card, string toolField, float centreY)
	{
		GameObject c = null, tool = null, bg = null, bee = null, music = null;
		Scene("Level2", () =>
		{
			MainCamera();
			bg = Obj("dialogue_bg");
			music = Obj("level 2_BG", typeof(AudioSource));
			music.GetComponent<AudioSource>().enabled = false;
			tool = Inactive(Obj("tool"));
			bee = Inactive(Obj("bee"));
			c = Obj("card", new Vector3(0, 8, 0), typeof(BoxCollider2D), card);
			card.GetField(toolField).SetValue(c.GetComponent(card), tool);
			if (c.GetComponent<StoryMove>() != null) c.GetComponent<StoryMove>().bees = new List<GameObject> { bee };
		});

		Host.Run(0.5f);
		Assert.True(c.transform.position.y > 2);
		Host.Run(0.5f);
		Assert.True(c.transform.position == new Vector3(0, centreY, 0));
		Host.Tap(c.transform.position);
		Assert.True(tool.activeSelf);
		Assert.False(bg.activeSelf);
		Assert.True(c == null);
		if (card == typeof(StoryMove)) { Assert.True(bee.activeSelf); Assert.True(music.GetComponent<AudioSource>().enabled); }
	}

	[Fact]
	public void Tapping_the_germs_fills_the_bar_and_a_full_bar_ends_the_throat_game()
	{
		var germs = new List<GameObject>();
		Image front = null;
		GameObject spoon = null, bandich = null, minigame = null, back = null, throatKid = null;
		Type[] kinds = { typeof(jump), typeof(jump2), typeof(jump3), typeof(Jump4), typeof(jump5), typeof(jump6), typeof(Jump7), typeof(jump8), typeof(jump6) };
		Scene("Level1", () =>
		{
			MainCamera();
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
				var g = Obj("germ" + i, new Vector3(i - 4, 2, 0), typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(CircleCollider2D), kinds[i]);
				kinds[i].GetField("front").SetValue(g.GetComponent(kinds[i]), front);
				if (g.GetComponent<jump>() != null) { g.GetComponent<jump>().spoon = spoon; g.GetComponent<jump>().back = back; }
				germs.Add(g);
			}
		});

		Host.Tap(germs[0]);
		Assert.Equal(0.12f, front.fillAmount, 4);
		Assert.Equal("germ1_die sprite", germs[0].GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Alpha(germs[0]) < 1);
		Host.Tap(germs[1]);
		Assert.Equal(0.23f, front.fillAmount, 4);
		Assert.Equal("germ3_die sprite", germs[1].GetComponent<SpriteRenderer>().sprite.name);
		Host.Tap(germs[1]);
		Assert.Equal(0.23f, front.fillAmount, 4);

		for (int i = 2; i < 8; i++) Host.Tap(germs[i]);
		Assert.Equal(0.90f, front.fillAmount, 4);
		Host.Run(1.5f);
		Assert.False(spoon.activeSelf);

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
	CharacterExpressions face;
	Image bar;
	ScrollManager picker;
	readonly Dictionary<string, GameObject> cuts = new Dictionary<string, GameObject>();
	List<GameObject> hints;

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
			tray = Obj("bandage tray", new Vector3(-2.75f, -2.15f, 0), typeof(PlastTrayManage5));
			var trayScript = tray.GetComponent<PlastTrayManage5>();
			trayScript.cotton = Obj("cotton");
			trayScript.hBack = hBack;
			trayScript.hFront = bar;
			plaster = Child(tray, "plaster", typeof(SpriteRenderer), typeof(BoxCollider2D), plasterScript);
			plaster.tag = "Plast";
			plaster.transform.localPosition = plasterScript == typeof(PlastMange) ? new Vector3(0.94f, -0.03f, 0) : new Vector3(0.89f, -0.02f, 0);
			hints = new List<GameObject> { Obj("hint 1"), Inactive(Obj("hint 2")) };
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
				foreach (var (field, value) in new (string, object)[] { ("Plast", bandage), ("hFront", bar), ("tray", tray), ("ring", Obj("ring", typeof(SpriteRenderer))),
					("dustSound", Obj("dust")), ("ScrollviewObj", scrollView), ("ScrollManagerObj", picker.gameObject), ("bandigetrayObj", tray),
					("Clock_Object", clock), ("FaceExpressionObject", face.gameObject) })
					spot.script.GetField(field)?.SetValue(s, value);
				cuts[spot.name] = cut;
			}
		});
		Host.Step();
	}

	void DragPlasterTo(string cut)
	{
		GameObject p = plaster != null ? plaster : GameObject.FindWithTag("Plast");
		Host.Press(p.transform.position);
		Host.Move(cuts[cut].transform.position);
		Host.Release(cuts[cut].transform.position);
	}

	[Fact]
	public void A_plaster_dropped_on_a_cut_is_placed_the_tray_leaves_and_the_picker_opens()
	{
		Bandages("Level1", typeof(PlastMange), ("head", typeof(CutManageHead), 2, 3), ("mouth", typeof(CutManageMouth), 2, 1.5f), ("belly", typeof(cutManageBelly), 2.5f, -1f));

		Host.Press(plaster.transform.position);
		Assert.False(hints[0].activeSelf);
		Assert.True(hints[1].activeSelf);
		Assert.True(hBack.activeSelf);
		Host.Run(0.32f);
		Assert.True(hints[0].activeSelf);
		Host.Move(cuts["head"].transform.position);
		Host.Move(cuts["head"].transform.position);
		Host.Release(cuts["head"].transform.position);

		Assert.True(plaster == null && cuts["head"] == null);
		Assert.Equal(0.33f, bar.fillAmount, 4);
		Assert.True(scrollView.activeSelf);
		Assert.Equal(1, CutManageHead.count);
		GameObject placed = picker.ObjSelected;
		Assert.Equal("bandage(Clone)", placed.name);
		Assert.True(placed.transform.position == new Vector3(-0.433f, 2.031f, 0));
		Host.Run(0.6f);
		Assert.True(tray.transform.position == new Vector3(-8.86f, -2.15f, 0));
		Assert.Equal("plaster(Clone)", tray.transform.GetChild(tray.transform.childCount - 1).gameObject.name);
	}

	[Fact]
	public void Three_cuts_take_one_bandage_each_and_fill_the_bar()
	{
		Bandages("Level1", typeof(PlastMange), ("head", typeof(CutManageHead), 2, 3), ("mouth", typeof(CutManageMouth), 2, 1.5f), ("belly", typeof(cutManageBelly), 2.5f, -1f));
		foreach (string cut in new[] { "mouth", "belly", "head" }) { DragPlasterTo(cut); Host.Run(0.6f); }
		Assert.Equal(3, CutManageHead.count);
		Assert.Equal(1f, bar.fillAmount);
		Host.Step();
		Assert.True(hBack == null);
	}

	[Fact]
	public void The_second_bandage_set_counts_on_its_own_and_keeps_the_face_sad()
	{
		Bandages("Level5", typeof(PlastManage4), ("head", typeof(CutManageHead5), 2, 3), ("mouth", typeof(CutManageMouth5), 2, 1.5f), ("belly", typeof(cutManageBelly5), 2.5f, -1f),
			("limb", typeof(PlasterActiveScript), -2, 3));
		Host.Press(plaster.transform.position);
		Assert.False(hints[0].activeSelf);
		Host.Release(plaster.transform.position);
		Assert.All(hints, h => Assert.False(h.activeSelf));

		DragPlasterTo("limb");
		Assert.Equal(4, GameObject.Find("level 4_bone plaster").GetComponent<Renderer>().sortingOrder);
		foreach (string cut in new[] { "head", "mouth", "belly" }) { DragPlasterTo(cut); Host.Run(0.6f); }
		Assert.Equal(3, cutManageBelly5.count);
		Assert.Equal(0, CutManageHead.count);
		Assert.Equal(1f, bar.fillAmount);
		Assert.True(face.SadObject.activeSelf && !face.HappyObject.activeSelf);
		Assert.Null(GameObject.FindWithTag("Plast"));
	}
}
