// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events): the
// components keep their state; the host's Click invokes a button's onClick.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
		internal override void CopyFrom(Component src)
		{
			base.CopyFrom(src);
			var o = (Image)src; fill = o.fill; sprite = o.sprite; color = o.color;
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
		internal override void CopyFrom(Component src) { base.CopyFrom(src); text = ((Text)src).text; }
	}

	public struct SpriteState
	{
		public Sprite pressedSprite { get; set; }
		public Sprite disabledSprite { get; set; }
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
		public SpriteState spriteState { get; set; }
	}

	public class ScrollRect : Behaviour
	{
		public float verticalNormalizedPosition = 1f;
		public Vector2 velocity;
	}

	public class GraphicRaycaster : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		static EventSystem instance;
		/// <summary>
		/// In this stub, current creates an EventSystem on first use and keeps it until Reset.
		/// Unity's EventSystem.current is null while the scene holds no EventSystem.
		/// </summary>
		public static EventSystem current => instance ?? (instance = new EventSystem());
		public GameObject currentSelectedGameObject { get; internal set; }
		internal static void Reset() => instance = null;
	}
}
