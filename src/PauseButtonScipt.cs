/*
 * GamePause shows the pause dialogue and its backdrop, then freezes scaled time by setting
 * Time.timeScale to 0.
 */
using UnityEngine;

public class PauseButtonScipt : MonoBehaviour {

    public GameObject dialouge;
    public GameObject bg;


    public void GamePause()
    {
        dialouge.SetActive(true);
        bg.SetActive(true);
        Time.timeScale = 0;
    }


}
