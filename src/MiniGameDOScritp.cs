using UnityEngine;

/// <summary>
/// Remembers which mini-game button the map's dialog turns back on when it closes.
/// </summary>
public class MiniGameDOScritp : MonoBehaviour
{
	public static int mapCount;
}
