/*
 * A tappable germ: one tap plays its sound, adds 0.11 to front's fill and removes its collider,
 * then Update freezes it on the germ3_die sprite and fades it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class jump3 : MonoBehaviour {




   
    bool killed;

    public Image front;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(Wait1());
        if (killed)
        {
            StopAllCoroutines();
            GetComponent<Animator>().enabled = false;
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("germ3_die sprite").GetComponent<SpriteRenderer>().sprite;
            float alp = GetComponent<Renderer>().material.color.a;
            alp -= 0.05f;
            GetComponent<Renderer>().material.color = new Color(1, 1, 1, alp);


        }

    }

    void OnMouseDown()
    {
        GetComponent<AudioSource>().Play();
        front.fillAmount += 11.0f / 100;
        killed = true;
        // Removing the collider stops further OnMouseDown calls, so this germ adds to the fill
        // only once.
        Destroy(GetComponent<CircleCollider2D>());




    }

    

    IEnumerator Wait1()
    {
        yield return new WaitForSeconds(1.5f);
        
            GetComponent<Animator>().enabled = true;

    }

   
}
