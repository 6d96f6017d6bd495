/*
 * PauseG shows the backdrop and pause panel and sets Time.timeScale to 0.
 */
using UnityEngine;

public class PauseGameScript : MonoBehaviour {

    public GameObject pasue;
    public GameObject bG;
    public void PauseG()
    {
        bG.SetActive(true);
        pasue.SetActive(true);
        Time.timeScale = 0;
    }

    
    void Update()
    {
        // Escape only shows the panels and leaves time running. GetKey repeats this on every frame
        // the key is held.
        if(Input.GetKey(KeyCode.Escape))
        {
            bG.SetActive(true);
            pasue.SetActive(true);
        }
    }
}
