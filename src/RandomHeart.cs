/*
 * Spawns a copy of the heart prefab every six seconds and of the cloud prefab every two seconds,
 * each starting after one interval. Instantiate with no position gives each copy the prefab's own
 * position.
 */
using UnityEngine;
using System.Collections;

public class RandomHeart : MonoBehaviour 
{
    public GameObject heart;
    public GameObject cloud;


    private Vector3 pos = new Vector3(6.62f, -0.16f, 0);

	// Use this for initialization
	void Start () 
    {
        InvokeRepeating("HeartGenerate", 6f, 6f);
        InvokeRepeating("CloudGenerate", 2f, 2f);
	}
	
	// Update is called once per frame
	void Update ()
    {

	
	}

    public void HeartGenerate()
    {
        // Each copy is left to itself here; nothing in this script ever removes it.
        Instantiate(heart);
    }

    public void CloudGenerate()
    {
        Instantiate(cloud);
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3f);
        Instantiate(cloud);
        yield return new WaitForSeconds(2f);
    }
}
