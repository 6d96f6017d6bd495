/*
 * Cleans a wound sprite. Each entry of a Cotton-tagged collider lowers its alpha by 0.07 and
 * raises the hFront fill by 0.0225, and once the alpha reaches 0, Update activates part.
 */
using UnityEngine;

public class WoundClean4 : MonoBehaviour {

	public GameObject part;

	public UnityEngine.UI.Image hFront;

	// Update is called once per frame
	void Update ()
	{


		if (GetComponent<Renderer>().material.color.a <= 0)
		{
			if (part != null)
			{
				part.SetActive(true);
			}
		
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Cotton")
		{
		
			if (GetComponent<Renderer>().material.color.a >0)
			{
				float alpha = GetComponent<Renderer>().material.color.a;
				
				// From alpha 1, the 14th wipe leaves 0.02 and the 15th gives -0.05, so 15 wipes
				// finish the wound and add 15 × 0.0225 = 0.3375 to the fill. The colour is rebuilt
				// as white.
				alpha = alpha - 0.07f;
				
				GetComponent<Renderer>().material.color = new Color(1,1,1,alpha);
				hFront.fillAmount = hFront.fillAmount + 0.0225f;
				                                                    
			}

			
		}
	}
}
