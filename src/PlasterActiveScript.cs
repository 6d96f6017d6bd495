using UnityEngine;

/// <summary>
/// When a "Plast" collider enters, raises "level 4_bone plaster" to order 4 so it draws over the
/// limb.
/// </summary>
public class PlasterActiveScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Plast")
        {
            GameObject.Find("level 4_bone plaster").GetComponent<Renderer>().sortingOrder = 4;
        }
    }
}
