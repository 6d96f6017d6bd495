/*
 * Plays this control's click sound, restores full global volume through AudioListener and swaps
 * this control for the volumeOn object, from a button or a click on its collider.
 */
using UnityEngine;

public class VolumeOn : MonoBehaviour {

	public GameObject volumeOn;
	
	public void AudioOn()
	{
		GetComponent<AudioSource>().Play();
		AudioListener.volume = 1f;
		volumeOn.SetActive(true);
		this.gameObject.SetActive(false);
	}
	
	void OnMouseDown()
	{
		AudioOn();
	}
}
