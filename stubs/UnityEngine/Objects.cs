// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): components, the life cycle, messages found by name, Invoke and coroutines.
// Nothing is drawn; the engine's state is kept in Engine and stepped by UnityPlayer.Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		/// <summary>
		/// Unity's ToString gives the name followed by the type in brackets; this gives the name
		/// alone.
		/// </summary>
		public override bool Equals(object o) => o is Object ob ? this == ob : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Engine.pendingDestroys.Add((obj, Time.time + t, t > 0));
		}
		/// <summary>
		/// Unity keeps only root objects this way and warns for any other; here an object or
		/// component anywhere in a hierarchy marks its root as kept.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.kept = true;
		}
		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null);
		public static Object Instantiate(Object original) => Engine.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, position, rotation);
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Engine.objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && !(c is Behaviour b && !b.enabled)) found.Add(c);
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			bool ui = Array.IndexOf(types, typeof(RectTransform)) >= 0;
			transform = ui ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			foreach (Type t in types) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActivationChanged(this, activeInHierarchy);
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type t)
		{
			foreach (Component c in components) if (!c.destroyed && t.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in components) if (!c.destroyed && c is T tc) list.Add(tc);
			return list.ToArray();
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type t)
		{
			var c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b) Engine.Added(b);
			return c;
		}
		/// <summary>
		/// Unity's documented rule is that messages are not sent to inactive objects; Send here
		/// does not check activeInHierarchy, so an inactive object's behaviours are still called.
		/// </summary>
		public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false, true);
		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, new[] { value }, false, true);

		/// <summary>
		/// Unity treats a name containing a slash as a path through the hierarchy; here the name is
		/// only compared whole against each object's name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects) if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Engine.objects.FindAll(go => !go.destroyed && go.tag == tag && go.activeInHierarchy).ToArray();
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) =>
			Engine.objects.Find(go => !go.destroyed && go.tag == tag && go.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
		internal virtual void CopyFrom(Component src) { }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentT;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentT;
			set
			{
				Vector3 p = position; Quaternion r = rotation; Vector3 s = lossyScale;
				bool was = gameObject.activeInHierarchy;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				position = p; rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
				if (was != gameObject.activeInHierarchy) Engine.ActivationChanged(gameObject, !was);
			}
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;
		public Transform root => parentT == null ? this : parentT.root;
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		/// <summary>
		/// Unity also accepts a slash-separated path of descendants; here only a direct child with
		/// exactly this name is found.
		/// </summary>
		public Transform Find(string n)
		{
			foreach (Transform c in children) if (!c.gameObject.destroyed && c.gameObject.name == n) return c;
			return null;
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentT == null ? v : parentT.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = Quaternion.Inverse(localRotation) * ((parentT == null ? p : parentT.InverseTransformPoint(p)) - localPosition);
			return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
		}
		public Vector3 position
		{
			get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
			set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentT == null ? localRotation : parentT.rotation * localRotation;
			set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}
		public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Unity measures this from the anchors and pivot; here it is localPosition's x and y.
		/// </summary>
		public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, enableCalled;
		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (gameObject.activeInHierarchy && !Engine.loading) Engine.SetEnabledState(this, value);
			}
		}
		public bool isActiveAndEnabled => on && !destroyed && gameObject.activeInHierarchy;
		internal virtual void OnEnabledByEngine() { }
		internal override void CopyFrom(Component src) => on = ((Behaviour)src).on;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float waitUntil;
		internal Coroutine waitFor;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time, rate = -1 });
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == (object)this);
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			Engine.coroutines.Add(co);
			Engine.Advance(co);
			return co;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; Engine.coroutines.Remove(routine); } }
		public void StopAllCoroutines() => Engine.StopCoroutines(this);
	}

	/// <summary>The engine's global state, stepped by UnityPlayer.Host.</summary>
	internal static partial class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float due, rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(Object obj, float due, bool timed)> pendingDestroys = new List<(Object, float, bool)>();
		internal static bool loading;

		static Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length > found.GetParameters().Length)) found = m;
				if (found != null) break;
			}
			return methodCache[(type, name)] = found;
		}

		/// <summary>Calls the named method on one behaviour; returns whether it had one.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return false;
			object[] pass = m.GetParameters().Length == 0 ? null : args ?? new object[] { null };
			object result;
			try { result = m.Invoke(mb, pass); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator routine) mb.StartCoroutine(routine);
			return true;
		}

		/// <summary>Sends a message to the object's behaviours; disabled ones only when forced.</summary>
		internal static void Send(GameObject go, string name, object[] args, bool onlyEnabled, bool requireReceiver)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && (!onlyEnabled || mb.enabled))
					any |= Call(mb, name, args);
			if (!any && requireReceiver) Debug.LogError($"SendMessage {name} has no receiver!");
		}

		internal static void Added(Behaviour b)
		{
			if (loading || !b.gameObject.activeInHierarchy) return;
			Wake(b);
		}

		static void Wake(Behaviour b)
		{
			if (!b.awoken) { b.awoken = true; if (b is MonoBehaviour mb) Call(mb, "Awake", null); }
			if (b.enabled && !b.destroyed && !b.enableCalled) SetEnabledState(b, true);
		}

		internal static void SetEnabledState(Behaviour b, bool on)
		{
			if (on && !b.awoken) { Wake(b); return; }
			if (b.enableCalled == on) return;
			b.enableCalled = on;
			if (on) b.OnEnabledByEngine();
			if (b is MonoBehaviour mb) Call(mb, on ? "OnEnable" : "OnDisable", null);
		}

		internal static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToArray())
				foreach (GameObject g in Subtree(c.gameObject)) yield return g;
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (loading) return;
			foreach (GameObject g in Subtree(go))
			{
				if (nowActive && !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
					if (c is Behaviour b && !b.destroyed)
					{
						if (nowActive) Wake(b);
						else if (b.enableCalled) { SetEnabledState(b, false); if (b is MonoBehaviour mb) StopCoroutines(mb); }
					}
			}
		}

		/// <summary>Wakes every active object after a scene's builder has run.</summary>
		internal static void WakeAll()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is Behaviour b && !b.destroyed) Wake(b);
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in coroutines.FindAll(c => c.owner == mb)) co.done = true;
			coroutines.RemoveAll(c => c.owner == mb);
		}

		/// <summary>Runs a coroutine until its next wait.</summary>
		internal static void Advance(Coroutine co)
		{
			while (!co.done && co.stack.Count > 0)
			{
				if (co.owner.destroyed) { co.done = true; break; }
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext()) { co.stack.Pop(); continue; }
				object cur = top.Current;
				if (cur is WaitForSeconds w) { co.waitUntil = Time.time + w.seconds; return; }
				if (cur is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (cur is Coroutine other) { co.waitFor = other; return; }
				co.waitUntil = Time.time + 1e-6f;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in new List<GameObject>(Subtree(go)))
				{
					foreach (Component c in g.components.ToArray()) DestroyComponent(c);
					g.destroyed = true;
					objects.Remove(g);
				}
				go.transform.parent?.children.Remove(go.transform);
			}
			else if (obj is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is Behaviour b)
			{
				if (b.enableCalled) SetEnabledState(b, false);
				if (b is MonoBehaviour mb)
				{
					if (mb.awoken) Call(mb, "OnDestroy", null);
					StopCoroutines(mb);
					invokes.RemoveAll(i => i.owner == mb);
				}
			}
			c.destroyed = true;
		}

		/// <summary>Instantiate: a deep copy of the hierarchy, references inside it pointed at the copies.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			var map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var pair in map)
				if (pair.Key is MonoBehaviour from) CopyFields(from, (MonoBehaviour)pair.Value, map);
			loading = wasLoading;
			if (!loading && copy.activeInHierarchy)
				foreach (GameObject g in Subtree(copy))
					if (g.activeInHierarchy)
						foreach (Component c in g.components.ToArray()) if (c is Behaviour b) Wake(b);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.tag = src.tag;
			if (!src.activeSelf) go.SetActive(false);
			map[src] = go;
			Transform t = go.transform;
			if (parent != null) { t.parent = parent; }
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			map[src.transform] = t;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = go.AddComponent(c.GetType());
				n.CopyFrom(c);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children.ToArray())
				if (!child.gameObject.destroyed) CopyTree(child.gameObject, t, map);
			return go;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o && map.TryGetValue(o, out Object n)) return n;
			// Serialized lists and arrays are copied, their entries pointed at the copies too.
			if (v is IList list && (!(v is Array) || typeof(Object).IsAssignableFrom(v.GetType().GetElementType())))
			{
				IList copy = v is Array arr ? (IList)Array.CreateInstance(arr.GetType().GetElementType(), arr.Length) : (IList)Activator.CreateInstance(v.GetType());
				for (int i = 0; i < list.Count; i++)
				{
					if (copy is Array) copy[i] = Remap(list[i], map); else copy.Add(Remap(list[i], map));
				}
				return copy;
			}
			return v;
		}

		/// <summary>Copies the fields Unity would serialize: public ones, or those marked to be.</summary>
		static void CopyFields(MonoBehaviour from, MonoBehaviour to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
		}
	}
}
