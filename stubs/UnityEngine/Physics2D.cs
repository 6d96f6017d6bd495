// Stand-in for Unity's 2D physics: colliders as boxes in the xy plane, rigidbodies under gravity;
// the host steps them and sends the trigger messages.
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Vector2 LocalSize => Vector2.one;
		public Bounds bounds
		{
			get
			{
				if (!isActiveAndEnabled) return new Bounds();
				Vector3 s = transform.lossyScale;
				Vector3 c = transform.TransformPoint(offset);
				return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(Mathf.Abs(LocalSize.x * s.x), Mathf.Abs(LocalSize.y * s.y), 0));
			}
		}
		internal override void CopyFrom(Component src)
		{
			base.CopyFrom(src);
			var o = (Collider2D)src; isTrigger = o.isTrigger; offset = o.offset;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 LocalSize => size;
		internal override void CopyFrom(Component src) { base.CopyFrom(src); size = ((BoxCollider2D)src).size; }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		/// <summary>
		/// The circle is tested as its enclosing square here, unlike Unity, which uses the round
		/// shape, so corner overlaps raise triggers that Unity would not.
		/// </summary>
		internal override Vector2 LocalSize => new Vector2(radius * 2, radius * 2);
		internal override void CopyFrom(Component src) { base.CopyFrom(src); radius = ((CircleCollider2D)src).radius; }
	}

	/// <summary>An edge is kept as its box: size is the span of its points.</summary>
	public class EdgeCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 0.1f);
		internal override Vector2 LocalSize => size;
		internal override void CopyFrom(Component src) { base.CopyFrom(src); size = ((EdgeCollider2D)src).size; }
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public float gravityScale = 1f;
		public Vector2 velocity;
		internal Vector2? moveTarget;
		public void AddForce(Vector2 force) => velocity += force * Engine.FixedStep;
		public void MovePosition(Vector2 position) => moveTarget = position;
		internal override void CopyFrom(Component src)
		{
			var o = (Rigidbody2D)src; isKinematic = o.isKinematic; gravityScale = o.gravityScale; velocity = o.velocity;
		}
	}
}
