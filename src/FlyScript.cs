using UnityEngine;

/// <summary>
/// While enabled, the fly or bee hovers about its start position.
/// </summary>
public class FlyScript : MonoBehaviour
{
	Vector3 startpoint;

	void Start()
	{
		startpoint = transform.localPosition;
	}

	void Update()
	{
		transform.localPosition = startpoint + new Vector3(Mathf.Sin(Time.time * 3) * 0.2f, Mathf.Sin(Time.time * 5) * 0.1f, 0);
	}
}
