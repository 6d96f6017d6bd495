/*
 * The tank opening fills hFront while a trigger stays inside it. Each frame adds 0.004 to
 * fillAmount, so it takes 250 frames to go from empty to full, whatever the frame rate. Entering
 * plays the fill sound and leaving stops it, and once full the AudioSource is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetrolHole : MonoBehaviour {

    public Sprite open1;
    public Sprite close1;

    public Image hFront;

    private bool filling;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (filling)
        {
            hFront.fillAmount = hFront.fillAmount + (0.004f);
        }
        else if (!filling)
        {
            hFront.fillAmount = hFront.fillAmount;
        }

        if(hFront.fillAmount >= 1)
        {
            GetComponent<AudioSource>().enabled = false;
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        filling = true;
        GetComponent<AudioSource>().Play();
    }
    void OnTriggerExit2D()
    {
        GetComponent<AudioSource>().Stop();
        filling = false;
    }
}
