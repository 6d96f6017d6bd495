/*
 * Shows an unlock screen that loads the Map scene three seconds after it starts; meanwhile, once
 * the Front image is full, it swaps the lip objects, shows the sound, particle and home-button
 * objects and saves the level flag.
 */
using System.Timers;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UnlockerLevel2 : MonoBehaviour
{
	
	public Image Front;
	public GameObject homeButton;
	public GameObject smLip;
	public GameObject sdLip;
	public GameObject snd;
	public GameObject part;
	public GameObject levelunlockraysobj;

	// Use this for initialization
	void Start ()
	{
		Invoke("LoadLevel", 3f);
	}
	void LoadLevel()
	{
		AutoFade.LoadLevel("Map",1f,0.5f, Color.black);
	}
	// Update is called once per frame
	void Update () 
	{
		// This is polled each frame with exact equality, so while the fill stays at 1 these
		// activations and the PlayerPrefs write repeat every frame.
		if (Front.fillAmount == 1)
		{
			snd.SetActive(true);
			
			if (part != null)
			{
				part.SetActive(true);
			}	
			
		
			sdLip.SetActive(false);
			smLip.SetActive(true);
			homeButton.SetActive(true);
			PlayerPrefs.SetInt("SavedLeve1",1);
		}
	
	}
}
