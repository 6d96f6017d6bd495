// Stand-in for the Unity player's part: the build list of scenes (a name and the code that builds
// that scene's objects, since scenes are not written), stepping frames, the pointer, keys and UI
// clicks, and a reset for tests. Used by the example and the tests, not by the game's scripts.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	internal static partial class Engine
	{
		internal const float FixedStep = 0.02f;
	}
}

namespace UnityPlayer
{
	public static class Host
	{
		static List<(string name, Action build)> buildList = new List<(string, Action)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static GameObject pressed;
		static bool pressPending, releasePending;

		/// <summary>Adds a scene to the build list.</summary>
		public static void Register(string name, Action build)
		{
			buildList.RemoveAll(s => s.name == name);
			buildList.Add((name, build));
		}

		/// <summary>Loads a scene at once, as the player does with the first scene of the list.</summary>
		public static void Load(string name)
		{
			var scene = buildList.Find(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
			if (scene.build == null) { Debug.LogError($"Scene '{name}' couldn't be loaded: it is not in the build list"); return; }
			foreach (GameObject go in Engine.objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.kept) Engine.DestroyNow(go);
			touching.Clear();
			pressed = null;
			Application.loadedLevelName = scene.name;
			Engine.loading = true;
			try { scene.build(); }
			finally { Engine.loading = false; }
			Engine.WakeAll();
		}

		/// <summary>One frame: Start, FixedUpdate, physics and triggers (neither while Time.timeScale is 0), the pointer, Update, Invoke, coroutines, destroys, a scene load.</summary>
		public static void Step(float dt = Engine.FixedStep)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started) { mb.started = true; Engine.Call(mb, "Start", null); }
			if (Time.timeScale != 0)
			{
				foreach (MonoBehaviour mb in Behaviours()) Engine.Call(mb, "FixedUpdate", null);
				Physics(Time.deltaTime);
			}
			Pointer();
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started) Engine.Call(mb, "Update", null);
			foreach (var inv in Engine.invokes.ToArray())
			{
				if (inv.due > Time.time || !Engine.invokes.Contains(inv) || inv.owner.destroyed) continue;
				if (inv.rate >= 0) inv.due += Math.Max(inv.rate, 1e-4f); else Engine.invokes.Remove(inv);
				Engine.Call(inv.owner, inv.method, null);
			}
			foreach (Coroutine co in Engine.coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.waitFor != null) { if (!co.waitFor.done) continue; co.waitFor = null; }
				else if (co.waitUntil > Time.time || Time.deltaTime == 0 && co.waitUntil > 0) continue;
				Engine.Advance(co);
			}
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started) Engine.Call(mb, "LateUpdate", null);
			foreach (var d in Engine.pendingDestroys.ToArray())
				if (!d.timed || d.due <= Time.time) { Engine.pendingDestroys.Remove(d); Engine.DestroyNow(d.obj); }
			Input.down.Clear();
			Input.mouseDown = false;
			if (Application.pendingLevel != null) { string level = Application.pendingLevel; Application.pendingLevel = null; Load(level); }
		}

		/// <summary>Steps frames until the given seconds of unscaled time have passed.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / Engine.FixedStep - 1e-3);
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>Steps until the condition holds; false when it didn't within the seconds given.</summary>
		public static bool RunUntil(Func<bool> condition, float seconds)
		{
			for (float t = 0; t < seconds; t += Engine.FixedStep) { if (condition()) return true; Step(); }
			return condition();
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in Engine.objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed) list.Add(mb);
			return list;
		}

		static void Physics(float dt)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Rigidbody2D rb = go.destroyed || !go.activeInHierarchy ? null : go.GetComponent<Rigidbody2D>();
				if (rb == null) continue;
				if (rb.moveTarget.HasValue) { go.transform.position = new Vector3(rb.moveTarget.Value.x, rb.moveTarget.Value.y, go.transform.position.z); rb.moveTarget = null; }
				else if (!rb.isKinematic)
				{
					rb.velocity += new Vector2(0, -9.81f * rb.gravityScale * dt);
					go.transform.position += (Vector3)(rb.velocity * dt);
				}
			}
			var colliders = new List<Collider2D>();
			foreach (GameObject go in Engine.objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Collider2D c in go.GetComponents<Collider2D>()) if (c.enabled) colliders.Add(c);
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
					Bounds ba = a.bounds, bb = b.bounds;
					ba.extents = new Vector3(ba.extents.x, ba.extents.y, 1); bb.extents = new Vector3(bb.extents.x, bb.extents.y, 1);
					bb.center = new Vector3(bb.center.x, bb.center.y, ba.center.z);
					if (ba.Intersects(bb)) now.Add((a, b));
				}
			foreach (var pair in now)
				if (!touching.Contains(pair)) Trigger(pair, "OnTriggerEnter2D");
			foreach (var pair in touching)
				if (!now.Contains(pair)) Trigger(pair, "OnTriggerExit2D");
			touching = now;
		}

		static void Trigger((Collider2D a, Collider2D b) pair, string message)
		{
			if (pair.a.gameObject.activeInHierarchy) Engine.Send(pair.a.gameObject, message, new object[] { pair.b }, true, false);
			if (pair.b.gameObject.activeInHierarchy) Engine.Send(pair.b.gameObject, message, new object[] { pair.a }, true, false);
		}

		static void Pointer()
		{
			if (pressPending)
			{
				pressPending = false;
				pressed = HitAt(Camera.main.ScreenToWorldPoint(Input.mousePosition));
				if (pressed != null) Engine.Send(pressed, "OnMouseDown", null, true, false);
			}
			else if (pressed != null && Input.mouseHeld && pressed.activeInHierarchy) Engine.Send(pressed, "OnMouseDrag", null, true, false);
			if (releasePending)
			{
				releasePending = false;
				if (pressed != null && pressed.activeInHierarchy) Engine.Send(pressed, "OnMouseUp", null, true, false);
				pressed = null;
			}
		}

		/// <summary>The object whose enabled collider lies under the point, nearest the camera.</summary>
		static GameObject HitAt(Vector2 point)
		{
			Collider2D best = null;
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Collider2D c in go.GetComponents<Collider2D>())
					{
						Bounds b = c.bounds;
						if (!c.enabled || point.x < b.min.x || point.x > b.max.x || point.y < b.min.y || point.y > b.max.y) continue;
						if (best == null || c.transform.position.z <= best.transform.position.z) best = c;
					}
			return best?.gameObject;
		}

		static void PointAt(Vector2 world) => Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(world.x, world.y, 0));

		/// <summary>Presses the pointer at a world point; the press is delivered in the next frame, which this steps.</summary>
		public static void Press(Vector2 world)
		{
			PointAt(world);
			Input.mouseHeld = Input.mouseDown = true;
			pressPending = true;
			Step();
		}

		/// <summary>Moves the held or free pointer to a world point and steps a frame.</summary>
		public static void Move(Vector2 world) { PointAt(world); Step(); }

		public static void Release(Vector2 world)
		{
			PointAt(world);
			Input.mouseHeld = false;
			releasePending = true;
			Step();
		}

		/// <summary>Taps (press and release) at a world point.</summary>
		public static void Tap(Vector2 world) { Press(world); Release(world); }

		/// <summary>Taps at an object's position.</summary>
		public static void Tap(GameObject go) => Tap(go.transform.position);

		public static void KeyDown(KeyCode key) { Input.held.Add(key); Input.down.Add(key); Step(); }

		/// <summary>A UI button click: selects the button and invokes its onClick when it is active and enabled.</summary>
		public static bool Click(GameObject go)
		{
			Button b = go.GetComponent<Button>();
			if (b == null || !b.isActiveAndEnabled) return false;
			EventSystem.current.currentSelectedGameObject = go;
			b.onClick.Invoke();
			return true;
		}

		/// <summary>Clears every object, time, input, the loaded scene and the build list; the saved prefs are read again.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Engine.objects.ToArray()) { go.kept = false; try { Engine.DestroyNow(go); } catch (Exception) { } }
			Engine.objects.Clear(); Engine.invokes.Clear(); Engine.coroutines.Clear(); Engine.pendingDestroys.Clear();
			buildList.Clear(); touching.Clear(); pressed = null; pressPending = releasePending = false;
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
			Input.held.Clear(); Input.down.Clear(); Input.mouseHeld = Input.mouseDown = false; Input.mousePosition = Vector3.zero;
			Application.loadedLevelName = ""; Application.pendingLevel = null; Application.lastOpenedURL = null;
			Application.platform = RuntimePlatform.Android;
			AudioListener.volume = 1;
			EventSystem.Reset();
			PlayerPrefs.Reload();
			Soomla.Store.SoomlaStore.Reset(); ChartboostSDK.Chartboost.Reset(); MobileNativeDialog.Reset();
			AppLovin.Reset(); FlurryAnalyticsManager.Reset(); MNP.HidePreloader();
		}
	}
}
