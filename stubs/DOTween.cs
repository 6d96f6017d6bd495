// Stand-in for the DOTween tween library (DG.Tweening): the members the game calls. Tweens really
// advance each frame: a hidden kept object's Update steps them with Time.deltaTime.
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
	public enum LoopType { Restart, Yoyo, Incremental }
	public enum LogBehaviour { Default, Verbose, ErrorsOnly }

	public abstract class Tween
	{
		internal float duration, position;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool relative, started, complete;
		internal Object target;
		internal Sequence owner;

		/// <summary>Full length with the loops; forever when loops is -1.</summary>
		internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

		/// <summary>Moves to a time from the start of the first loop.</summary>
		internal void Goto(float time)
		{
			if (!started) { started = true; Begin(); }
			position = time;
			if (loops >= 0 && time >= FullDuration) { complete = true; time = FullDuration; }
			int loop = duration <= 0 ? 0 : (int)(time / duration);
			float local = duration <= 0 ? 1 : time - loop * duration;
			if (loops >= 0 && loop >= loops) { loop = loops - 1; local = duration; }
			float t = duration <= 0 ? 1 : local / duration;
			// Incremental loops act like Restart here, since only Yoyo is handled; in DOTween each
			// Incremental loop adds the start-to-end change again.
			if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
			Apply(t);
		}
		internal abstract void Begin();
		internal abstract void Apply(float t);
	}

	public class Tweener : Tween
	{
		DOGetter<Vector3> getter; DOSetter<Vector3> setter;
		Vector3 start, end, endValue;
		internal Tweener(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			this.getter = getter; this.setter = setter; this.endValue = endValue; this.duration = duration;
		}
		internal override void Begin() { start = getter(); end = relative ? start + endValue : endValue; }
		/// <summary>
		/// The value moves linearly from start to end, while real DOTween eases with OutQuad by
		/// default, so positions partway through a tween differ, though the ends match.
		/// </summary>
		internal override void Apply(float t) => setter(Vector3.Lerp(start, end, t));
	}

	public sealed class Sequence : Tween
	{
		List<(float at, Tween tween)> items = new List<(float, Tween)>();
		float lastStart;
		internal override void Begin() { }
		Sequence Add(float at, Tween t)
		{
			DOTween.active.Remove(t);
			t.owner = this;
			items.Add((at, t));
			if (at + t.FullDuration > duration) duration = at + t.FullDuration;
			return this;
		}
		public Sequence Append(Tween t) { lastStart = duration; return Add(duration, t); }
		public Sequence Join(Tween t) => Add(lastStart, t);
		public Sequence Insert(float atPosition, Tween t) => Add(atPosition, t);
		public float Duration() => FullDuration;
		internal override void Apply(float t)
		{
			float time = t * duration;
			foreach (var item in items)
				if (time >= item.at || item.tween.started) item.tween.Goto(Mathf.Clamp(time - item.at, 0, item.tween.FullDuration));
		}
	}

	public static class DOTween
	{
		internal static List<Tween> active = new List<Tween>();
		static GameObject runner;

		/// <summary>
		/// All three arguments are ignored, and the call only creates the runner.
		/// </summary>
		public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) => Runner();

		static void Runner()
		{
			if (runner != null) return;
			active.Clear();
			runner = new GameObject("[DOTween]");
			runner.AddComponent<DOTweenComponent>();
			Object.DontDestroyOnLoad(runner);
		}

		internal static T Add<T>(T tween, Object target) where T : Tween
		{
			Runner();
			tween.target = target;
			active.Add(tween);
			return tween;
		}

		/// <summary>
		/// This only takes Vector3 values, while DOTween also has overloads for float, Color and
		/// other types.
		/// </summary>
		public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
			Add(new Tweener(getter, setter, endValue, duration), null);

		public static Sequence Sequence() => Add(new Sequence(), null);

		internal static void Step(float dt)
		{
			foreach (Tween t in active.ToArray())
			{
				// Safe mode: a tween whose target is gone is killed.
				if (!ReferenceEquals(t.target, null) && t.target == null) { active.Remove(t); continue; }
				t.Goto(t.position + dt);
				if (t.complete) active.Remove(t);
			}
		}
	}

	/// <summary>The hidden kept object that steps the tweens each frame.</summary>
	public class DOTweenComponent : MonoBehaviour
	{
		void Update() => DOTween.Step(Time.deltaTime);
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) =>
			DOTween.Add(new Tweener(() => t.position, v => t.position = v, endValue, duration), t);
		public static Tweener DOMoveX(this Transform t, float endValue, float duration) =>
			DOTween.Add(new Tweener(() => new Vector3(t.position.x, 0, 0), v => t.position = new Vector3(v.x, t.position.y, t.position.z), new Vector3(endValue, 0, 0), duration), t);
		public static Tweener DOMoveY(this Transform t, float endValue, float duration) =>
			DOTween.Add(new Tweener(() => new Vector3(0, t.position.y, 0), v => t.position = new Vector3(t.position.x, v.y, t.position.z), new Vector3(0, endValue, 0), duration), t);
		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) =>
			DOTween.Add(new Tweener(() => t.eulerAngles, v => t.rotation = Quaternion.Euler(v), endValue, duration), t);
		public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
			DOTween.Add(new Tweener(() => new Vector3(0, t.localScale.y, 0), v => t.localScale = new Vector3(t.localScale.x, v.y, t.localScale.z), new Vector3(0, endValue, 0), duration), t);
	}

	public static class TweenSettingsExtensions
	{
		public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops; t.loopType = loopType;
			return t;
		}
	}
}
