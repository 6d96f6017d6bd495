using UnityEngine;

/// <summary>
/// Moves the hat horizontally to follow the pointer, clamped so it stays on screen.
/// </summary>
public class HatController : MonoBehaviour
{
	private float maxWidth;
	public Camera cam;
		
	// Use this for initialization
	void Start ()
	{
		if (cam == null) {
			cam = Camera.main;
		}

		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 targetWidth = cam.ScreenToWorldPoint (upperCorner);
		maxWidth = targetWidth.x;

		float hatWidth = GetComponent<Renderer> ().bounds.extents.x;
		// Subtracting the full half-width keeps the hat's edge, not its centre, inside the screen.
		maxWidth = targetWidth.x - hatWidth;
	}
		
	// Update is called once per frame
	void Update ()
	{
		
		Vector3 target = cam.ScreenToWorldPoint (Input.mousePosition);//convert screen to world touch position
		Vector3 targetPos = new Vector3 (target.x, 0.0f, 0.0f);//remove y so that it only moves in x axis
		GetComponent<Rigidbody2D> ().MovePosition (targetPos);

		float viewPos = Mathf.Clamp (targetPos.x, -maxWidth, maxWidth);//view area for hat
		// The second MovePosition replaces the unclamped one, so only the clamped target at fixed
		// height takes effect.
		targetPos = new Vector3 (viewPos, -2.426f, targetPos.z);//y is new position of horizonal axis//z is forward or backward
		GetComponent<Rigidbody2D> ().MovePosition (targetPos);//Doesn't go beyond the screen

	}
}
