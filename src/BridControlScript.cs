using UnityEngine;

/// <summary>
/// A tap lifts the bird: its fall is stopped and an upward force applied.
/// </summary>
public class BridControlScript : MonoBehaviour
{
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Rigidbody2D body = GetComponent<Rigidbody2D>();
			body.velocity = Vector2.zero;
			body.AddForce(new Vector2(0, 250));
		}
	}
}
