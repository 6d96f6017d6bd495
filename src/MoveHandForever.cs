using UnityEngine;

/// <summary>
/// While enabled, the saw moves back and forth about the position it had when first enabled.
/// </summary>
public class MoveHandForever : MonoBehaviour
{
	Vector3 startpoint;

	void Start()
	{
		startpoint = transform.localPosition;
	}

	void Update()
	{
		transform.localPosition = startpoint + new Vector3(Mathf.Sin(Time.time * 10) * 0.3f, 0, 0);
	}
}
