/*
 * Runs a matching minigame in which each dragged piece and its slot share one name. When a piece
 * enters its slot, the slot image hides, and the piece loses its collider and dragging, snaps onto
 * the slot, draws its child at order 3 and plays its animation. Start turns off the kept Level10
 * scene object. After five matches the game waits 2 s and fades back to level10.
 */
using UnityEngine;

public class Level10minigame : MonoBehaviour {

    /// <summary>
    /// Static so the count lasts while pieces are matched; reset at 5 and at the scene's start so a
    /// replay starts from zero.
    /// </summary>
    static int itemcount = 0;

    public GameObject particle;

    void Start()
    {
        Level10.INSTANCE.SetActive(false);
        itemcount = 0;
        Camera.main.aspect = 667f/1000;
        AddMap.flaginterstitial = true;
    }
    
    void OnTriggerEnter2D(Collider2D col)
    {
        if (gameObject.name == col.gameObject.name)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<AudioSource>().Play();
            col.GetComponent<BoxCollider2D>().enabled = false;
            col.transform.Find(col.gameObject.name).GetComponent<SpriteRenderer>().sortingOrder = 3;
            Destroy(col.GetComponent<DragScript>());
            col.transform.position = transform.position;
            col.gameObject.GetComponent<Animator>().enabled = true;
            itemcount++;
            print(itemcount);
            if (itemcount >= 5)
            {
                itemcount = 0;
                Invoke("changeScene", 2f);
            }

        }
    }

    void changeScene()
    {
        AutoFade.LoadLevel("level10", 1f, 1f, Color.black);
    }
    
    
    
}
