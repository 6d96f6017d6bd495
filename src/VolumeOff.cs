/*
 * Mutes all game audio through the global AudioListener volume and swaps this control for the
 * volumeOff object, from a button calling StopAudio or a click on this object's collider.
 */
using UnityEngine;

public class VolumeOff : MonoBehaviour {

	public GameObject volumeOff;
	
	
	public void StopAudio()
	{
		AudioListener.volume = 0f;
		this.gameObject.SetActive(false);
		volumeOff.SetActive(true);
	}
	
	void OnMouseDown()
	{
		StopAudio();
	}
}
