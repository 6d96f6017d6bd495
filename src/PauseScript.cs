/*
 * gamePause sets Time.timeScale to 0 and shows bG.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

    public GameObject bG;
    void start()
    {

    }

	public void gamePause () 
    {
        Time.timeScale = 0;
        bG.SetActive(true);
    }
	
}
