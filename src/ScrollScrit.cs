/*
 * Scrolls this object's material texture sideways at a steady rate, on the "ForeGround" sorting
 * layer.
 */
using UnityEngine;

public class ScrollScrit : MonoBehaviour {
    public float speed = 0.5f;

	// Update is called once per frame
	void Update () {
        GetComponent<Renderer>().sortingLayerName = "ForeGround";
        // Offset grows with elapsed time: speed 0.5 after 4 seconds gives x = 2.
        Vector2 offset = new Vector2(Time.time * speed, 0f);
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}
