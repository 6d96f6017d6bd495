using UnityEngine;

/// <summary>
/// Waits for four Smoke hits, then swaps in the plucker and removes itself.
/// </summary>
public class PluckerIn : MonoBehaviour {

    public GameObject plucker;
    public GameObject FaceExpressionObject;
	// Use this for initialization
	void Start () 
	{
		Smoke.count1 = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Smoke.count1 >= 4)
		{ 
            // The shared counter is reset before destroying so a later scene starts at zero.
            Smoke.count1 = 0;
            GameObject.Find("level 2_BG").GetComponent<AudioSource>().enabled = false;
            plucker.SetActive(true);
			Destroy (this.gameObject);
		}
	
	}
}
