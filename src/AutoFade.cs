using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the screen to a colour, loads the scene, then fades back in; the fading object is kept
/// across the load and removes itself at the end.
/// </summary>
public class AutoFade : MonoBehaviour
{
	static AutoFade m_Instance;
	/// <summary>
	/// The colour laid over the screen; its alpha goes 0 to 1 while fading out and back to 0.
	/// </summary>
	public Color m_Color;

	public static void LoadLevel(string aLevelName, float aFadeOutTime, float aFadeInTime, Color aColor)
	{
		// A call while a fade runs is ignored, so a second tap can't load twice.
		if (m_Instance != null)
			return;
		GameObject fader = new GameObject("AutoFade");
		DontDestroyOnLoad(fader);
		m_Instance = fader.AddComponent<AutoFade>();
		m_Instance.m_Color = new Color(aColor.r, aColor.g, aColor.b, 0);
		m_Instance.StartCoroutine(m_Instance.Fade(aLevelName, aFadeOutTime, aFadeInTime));
	}

	IEnumerator Fade(string aLevelName, float aFadeOutTime, float aFadeInTime)
	{
		float t = 0;
		while (t < 1)
		{
			yield return null;
			t = Mathf.Clamp01(t + Time.deltaTime / aFadeOutTime);
			m_Color.a = t;
		}
		Application.LoadLevel(aLevelName);
		while (t > 0)
		{
			yield return null;
			t = Mathf.Clamp01(t - Time.deltaTime / aFadeInTime);
			m_Color.a = t;
		}
		Destroy(gameObject);
	}
}
