/*
 * Draws this object's renderer on the ForeGround sorting layer at order 6, with no timed removal.
 */
using UnityEngine;

public class ParticleScript1 : MonoBehaviour {

	// Use this for initialization
	void Start () {

        GetComponent<Renderer>().sortingOrder = 6;
        GetComponent<Renderer>().sortingLayerName = "ForeGround";
    }
}
