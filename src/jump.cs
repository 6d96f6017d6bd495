/*
 * A tappable germ in the throat minigame that also closes the minigame once front is nearly full.
 * Each tap plays a sound, adds 0.12 to front's fill, removes the collider and fades the germ. When
 * the fill reaches 0.99, Update schedules chagescene, which swaps the minigame for the tools,
 * hides throat_kid, shows the spoon and hides back.
 */
using UnityEngine;
using UnityEngine.UI;





public class jump : MonoBehaviour {
    /// <summary>
    /// Guards the tools and minigame swap, since Update queues chagescene again on every frame
    /// while the bar is full.
    /// </summary>
    bool flagchangescene = true;
    public GameObject spoon;
    bool killed;
    public Image front;
    public GameObject back;
    // Use this for initialization
    void Start () {
        

    }

    // Update is called once per frame
    void Update()
    {


        if(killed)
        {

            GetComponent<Animator>().enabled = false;
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("germ1_die sprite").GetComponent<SpriteRenderer>().sprite;
            float alp = GetComponent<Renderer>().material.color.a;
            alp -= 0.05f;
            GetComponent<Renderer>().material.color = new Color(1, 1, 1, alp);


        }



        // From empty, eight of these 0.12 taps reach 0.96 and a ninth passes 0.99.
        if (front.fillAmount >= .99f)
        {
            

            if (GameObject.Find("level 1_kid_lips_sad") != null)
            {
                GameObject.Find("level 1_kid_lips_sad").GetComponent<Renderer>().sortingOrder = 2;
            }
            if (GameObject.Find("throat mini game_bg_A") != null)
                Invoke("chagescene",1);
        }
    }

    void OnMouseDown()
    {
        GetComponent<AudioSource>().Play();
        front.fillAmount += 12.0f / 100;
        killed = true;
        Destroy(GetComponent<CircleCollider2D>());


    }

    void chagescene()
    {
        // Level5 skips the swap but still runs the cleanup below.
        if(Application.loadedLevelName=="Level5")
        {
        }
        else
        {
            if (flagchangescene)
            {
                flagchangescene = false;
                if (GameObject.Find("tools").transform.Find("bandich").gameObject != null)
                    GameObject.Find("tools").transform.Find("bandich").gameObject.SetActive(true);
                if (GameObject.Find("minigame").gameObject != null)
                    GameObject.Find("minigame").gameObject.SetActive(false);
            }
        }
        if (GameObject.Find("throat mini game_bg_A") != null)
        {
            GameObject.Find("throat mini game_bg_A").GetComponent<AudioSource>().enabled = false;
            Destroy(GameObject.Find("throat mini game_bg_A"));
            
            if (GameObject.Find("throat_kid") != null)
            {
                
                GameObject.Find("throat_kid").SetActive(false);
                spoon.SetActive(true);
            }

        }
            
        
        // back is hidden on every call, in every level.
        back.SetActive(false);

    }
}
