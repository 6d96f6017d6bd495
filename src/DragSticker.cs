using UnityEngine;

/// <summary>
/// While dragged, the sticker follows the pointer.
/// </summary>
public class DragSticker : MonoBehaviour
{
	void OnMouseDrag()
	{
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(point.x, point.y, transform.position.z);
	}
}
