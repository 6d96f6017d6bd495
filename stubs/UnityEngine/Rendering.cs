// Stand-in for Unity's renderers, sprites, materials, audio and animator: nothing is drawn or
// heard, the state the scripts set is kept for the host and the tests to read.
namespace UnityEngine
{
	public class Sprite : Object
	{
		public Vector2 size;
		/// <summary>Made by the host (an asset in Unity); 1 x 1 world units unless given.</summary>
		public Sprite(string name) : this(name, Vector2.one) { }
		public Sprite(string name, Vector2 size) { this.name = name; this.size = size; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		Material mat;
		public Material material { get => mat ?? (mat = new Material()); set => mat = value; }
		internal virtual Vector2 Size => Vector2.one;
		/// <summary>
		/// Rotation and the sprite's pivot are ignored here, and the depth is 0, while Unity's
		/// world bounds take both into account.
		/// </summary>
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Mathf.Abs(Size.x * s.x), Mathf.Abs(Size.y * s.y), 0));
			}
		}
		internal override void CopyFrom(Component src)
		{
			var o = (Renderer)src;
			enabled = o.enabled; sortingOrder = o.sortingOrder; sortingLayerName = o.sortingLayerName;
			if (o.mat != null) mat = new Material { color = o.mat.color, mainTextureOffset = o.mat.mainTextureOffset };
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		internal override Vector2 Size => sprite != null ? sprite.size : Vector2.zero;
		internal override void CopyFrom(Component src)
		{
			base.CopyFrom(src);
			var o = (SpriteRenderer)src; sprite = o.sprite; color = o.color;
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool playOnAwake;
		public bool isPlaying { get; private set; }
		public void Play() { if (isActiveAndEnabled) isPlaying = true; }
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
		internal override void OnEnabledByEngine() { if (playOnAwake) isPlaying = true; }
		internal override void CopyFrom(Component src)
		{
			base.CopyFrom(src);
			var o = (AudioSource)src; volume = o.volume; playOnAwake = o.playOnAwake;
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		internal override void CopyFrom(Component src) { base.CopyFrom(src); speed = ((Animator)src).speed; }
	}
}
