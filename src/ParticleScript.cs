/*
 * Draws the particles on the ForeGround layer at order 6. When flagdestory is set, the object is
 * removed after 1 second in the Fruits level or after 3 seconds elsewhere.
 */
using UnityEngine;

public class ParticleScript : MonoBehaviour {

	public bool flagdestory=true;
	// Use this for initialization
	void Start () {

        GetComponent<Renderer>().sortingOrder = 6;
        GetComponent<Renderer>().sortingLayerName = "ForeGround";
		if (flagdestory) {
			if(Application.loadedLevelName.Equals("Fruits"))
			{
				Destroy (this.gameObject, 1f);
			}
			else
			{
			Destroy (this.gameObject, 3f);
			}
		}
    }
}
