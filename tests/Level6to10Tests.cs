using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

/// <summary>Jobs 21 to 25: levels 6 to 10, whose tools DragScript drives by the loaded scene's name.</summary>
public class Level6to10Tests : GameTest
{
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
		foreach (string c in children) Child(t, c, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource)).GetComponent<Animator>().enabled = false;
		return t;
	}

	static GameObject Bar()
	{
		var bg = Obj("barbg", new Vector3(3, 0, 0), typeof(SpriteRenderer));
		Child(bg, "barfill", typeof(SpriteRenderer)).transform.localScale = new Vector3(1, 0, 1);
		return bg;
	}

	static float BarFill() => GameObject.Find("barbg").transform.Find("barfill").localScale.y;

	static GameObject Character(params string[] parts)
	{
		var c = Obj("character", new Vector3(0, 6, 0), typeof(AudioSource));
		foreach (string p in parts) Child(c, p, typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D));
		return c;
	}

	static void DragTo(GameObject tool, Vector2 to, float hold = 0)
	{
		Host.Press(tool.transform.position);
		Host.Move(to);
		if (hold > 0) Host.Run(hold);
		Host.Release(to);
	}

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
				var fly = Child(flies, "fly", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(FlyScript), typeof(Level6));
				fly.transform.localPosition = new Vector3(i * 1.2f - 2.4f, 4, 0);
				Child(fly, "splash", typeof(Animator)).GetComponent<Animator>().enabled = false;
			}
			for (int i = 0; i < 3; i++) drops.Add(Target("creamwound", i * 1.5f - 1.5f, 1, typeof(Level6), "drop"));
			for (int i = 0; i < 4; i++) splinters.Add(Target("wound", i * 1.5f - 2.25f, 2.5f, typeof(Level6)));
			tray = Target("fruite_tray", -5, -2, typeof(Level6), "wound");
			var dirtRoot = Obj("dirt");
			for (int i = 1; i <= 3; i++)
			{
				var d = Child(dirtRoot, i.ToString(), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Level6));
				d.transform.localPosition = new Vector3(i * 1.5f - 3, -1, 0);
				d.GetComponent<BoxCollider2D>().isTrigger = true;
				dirt.Add(d);
			}
			cotton.GetComponent<DragScript>().dirtList = dirt;
			minigame = Inactive(Obj("minigame"));
			first = Inactive(Obj("next tool"));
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
		Assert.True(tube.transform.localPosition == new Vector3(2.24f, -3.15f, 0));
		Assert.True(plucker.activeSelf);
		Assert.False(GameObject.Find("character").transform.Find("sad").GetComponent<SpriteRenderer>().enabled);

		// Four splinters, each taken to the tray, finish the plucker and unlock the cotton.
		foreach (var s in splinters)
		{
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
		Assert.Equal(2, cotton.GetComponent<DragScript>().cottoncount);
		Assert.False(Unlocked(lazer));
		DragTo(cotton, dirt[2].transform.position, 1.05f);
		Assert.All(dirt, d => Assert.True(d.GetComponent<SpriteRenderer>().color.a <= 0));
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
		Assert.True(minigame == null);
	}
}
