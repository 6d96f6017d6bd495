using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine (objects, time, input, scenes) and its own empty prefs
/// folder, and builds the few objects its job touches as the scene would hold them.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", Path.Combine(Path.GetTempPath(), "kidgame-tests", Guid.NewGuid().ToString("N")));
		Host.Reset();
		ResetGameStatics();
	}

	static Dictionary<FieldInfo, object> initialStatics;

	/// <summary>The game's static fields live across scene loads, so each test starts them from their first values.</summary>
	static void ResetGameStatics()
	{
		bool first = initialStatics == null;
		if (first) initialStatics = new Dictionary<FieldInfo, object>();
		foreach (Type t in typeof(Play).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsLiteral || f.IsInitOnly || t.ContainsGenericParameters) continue;
				if (first) initialStatics[f] = f.GetValue(null); else f.SetValue(null, initialStatics[f]);
			}
	}

	public void Dispose() => Host.Reset();

	protected static GameObject MainCamera()
	{
		var cam = Obj("Main Camera", new Vector3(0, 0, -10), typeof(Camera));
		cam.tag = "MainCamera";
		return cam;
	}

	protected static GameObject Obj(string name, Vector3 position, params Type[] components)
	{
		var go = new GameObject(name, components);
		go.transform.position = position;
		return go;
	}

	protected static GameObject Obj(string name, params Type[] components) => Obj(name, Vector3.zero, components);

	protected static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		var go = new GameObject(name, components);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	protected static Image Img(string name, float fill = 0)
	{
		var image = new GameObject(name, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
		image.fillAmount = fill;
		return image;
	}

	/// <summary>A prefab: kept under an inactive holder, so it does nothing itself while its copies are active.</summary>
	protected static GameObject Prefab(string name, params Type[] components)
	{
		var holder = Inactive(new GameObject(name + " prefab"));
		return Child(holder, name, components);
	}

	protected static GameObject Inactive(GameObject go) { go.SetActive(false); return go; }

	/// <summary>The kid's face, its three expressions and the cheer.</summary>
	protected static CharacterExpressions Face(string name = "face")
	{
		var face = Obj(name, typeof(AudioSource), typeof(CharacterExpressions)).GetComponent<CharacterExpressions>();
		face.HappyObject = Child(face.gameObject, "happy");
		face.SadObject = Child(face.gameObject, "sad");
		face.HurtObject = Child(face.gameObject, "hurt");
		face.cheerSound = face.GetComponent<AudioSource>();
		return face;
	}

	/// <summary>How many active objects bear the name.</summary>
	protected static int CountNamed(string name) =>
		Array.FindAll((Transform[])UnityEngine.Object.FindObjectsOfType(typeof(Transform)), t => t.gameObject.name == name).Length;

	/// <summary>Presses on the tool, moves it to a point, holds it there a while and lets go.</summary>
	protected static void DragTo(GameObject tool, Vector2 to, float hold = 0) => DragTo(tool.transform.position, to, hold);

	/// <summary>Presses at a point (on whatever is under it), moves to another, holds a while and lets go.</summary>
	protected static void DragTo(Vector2 from, Vector2 to, float hold = 0)
	{
		Host.Press(from);
		Host.Move(to);
		if (hold > 0) Host.Run(hold);
		Host.Release(to);
	}

	protected static float Alpha(GameObject go) => go.GetComponent<Renderer>().material.color.a;

	/// <summary>A UI button wired, as the scene's inspector would, to a method of a script.</summary>
	protected static GameObject UiButton(string name, params Type[] components)
	{
		var types = new Type[components.Length + 2];
		types[0] = typeof(RectTransform); types[1] = typeof(Button);
		components.CopyTo(types, 2);
		return new GameObject(name, types);
	}

	protected static void OnClick(GameObject button, UnityEngine.Events.UnityAction action) => button.GetComponent<Button>().onClick.AddListener(action);

	/// <summary>Registers a scene and loads it at once.</summary>
	protected static void Scene(string name, Action build)
	{
		Host.Register(name, build);
		Host.Load(name);
	}
}
