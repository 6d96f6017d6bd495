using UnityEngine;

/// <summary>
/// "tray 1" in level 2: counts the insects the plucker drops in it.
/// </summary>
public class TrayL2 : MonoBehaviour
{
	public int count;
	/// <summary>
	/// The plucker's sprites as InsectScript knows them: holding an insect, and empty.
	/// </summary>
	public Sprite pluckerOut;
	public Sprite pluckerIn;

	void OnTriggerEnter2D(Collider2D other)
	{
		// Only a plucker holding an insect drops one; its empty sprite sends the tray out again.
		if (other.GetComponent<SpriteRenderer>() != null && other.GetComponent<SpriteRenderer>().sprite == pluckerOut)
		{
			count++;
			other.GetComponent<SpriteRenderer>().sprite = pluckerIn;
		}
	}
}
