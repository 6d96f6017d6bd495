/*
 * Button handler that sends the player to Level1 after moving the van on the map. LevelChange
 * turns off this component and the button so repeat taps do nothing. If the van sits at any of the
 * listed map positions, it moves to posReturn1, takes the van2 sprite, faces the other way and
 * saves 11 under "VanPos" in PlayerPrefs. In both cases VanWait waits 1 s, then fades to Level1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Level1Change : MonoBehaviour {

    public Sprite van1, van2;

    Vector3 posMiniGame1 = new Vector3 (1.09f, -2.69f,0);
    Vector3 posMiniGame1R = new Vector3 (1.12f, -2.62f, 0);  
    Vector3 posReturn1 = new Vector3(0.3f, -3.57f, 0);
    Vector3 pos2 = new Vector3(0.82f, -3.28f, 0);
    Vector3 posReturn2 = new Vector3(0.77f, -3.21f, 0);
    Vector3 pos5 = new Vector3(0.25f, -0.05f, 0);
    Vector3 pos4 = new Vector3(-0.57f, -0.69f, 0);
    Vector3 PosReturn4 = new Vector3(0.95f,-1.53f,0);
    Vector3 pos3 = new Vector3(1.05f, -1.58f, 0);
    Vector3 PosReturn3 = new Vector3(0.95f, -1.53f, 0);
    Vector3 posMg = new Vector3(1.33f, -2.37f, 0);
    Vector3 posRMg = new Vector3(1.33f, -2.37f, 0);
    Vector3 posMiniGame3 = new Vector3(0.28f, -0.65f, 0);
    Vector3 posMiniGame2 = new Vector3(0.58f, -1.46f, 0);

    public GameObject amb1, amb2;

	// Use this for initialization
	void Start () {
	
	}

    #region MenuSelection

    public void LevelChange()
    {
        
        GetComponent<Level1Change>().enabled = false;
        GetComponent<AudioSource>().Play();

        // Unity's Vector3 == compares approximately, within about 1e-5, so a van placed at one of
        // these points matches even with tiny float drift.
        if (amb1.transform.position == this.PosReturn4 || amb1.transform.position == this.pos4 || amb1.transform.position == this.pos3 || amb1.transform.position == this.PosReturn3 || amb1.transform.position == this.posMg
            || amb1.transform.position == this.posRMg || amb1.transform.position == this.pos2 || amb1.transform.position == this.posReturn2 || amb1.transform.position == this.pos5 ||
            amb1.transform.position == this.posMiniGame1 || amb1.transform.position == this.posMiniGame1R || amb1.transform.position == this.posMiniGame3 || amb1.transform.position == this.posMiniGame2)
        {
            amb1.transform.position = posReturn1;
            amb1.GetComponent<SpriteRenderer>().sprite = van2;
            // A -1 x scale mirrors the sprite horizontally.
            amb1.transform.localScale = new Vector3(-1, 1, 1);
                      
            PlayerPrefs.SetInt("VanPos", 11);

            StartCoroutine(VanWait());
            GetComponent<Button>().enabled = false;
            return;
        }
        
        {
            StartCoroutine(VanWait());
            GetComponent<Button>().enabled = false;
        }
    }

        #endregion

    IEnumerator VanWait()
    {
        yield return new WaitForSeconds(1f);
        AutoFade.LoadLevel("Level1", 0.7f, 0.5f, Color.black);
        Debug.Log("loading level *********");

    }
}
