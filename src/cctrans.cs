/*
 * Small shared components. Level3toMap's Home button disables itself, forces a garbage collection
 * and fades to the Map scene. CCMoveTo and CCScaleTo move or scale their object toward a target.
 * Callers here add the tween component, call create in the same frame, and destroy any earlier one
 * so only one drives the value.
 */
using UnityEngine;
using UnityEngine.UI;



public class Level3toMap : MonoBehaviour
{
    

    public void Home()
    {
        GetComponent<Button>().enabled = false;
        System.GC.Collect();
        AutoFade.LoadLevel("Map", 0.7f, 0.5f, Color.black);

    }
}

public class CCMoveTo : MonoBehaviour
{

    public Vector3 enpoint;
    Vector3 startpoint;
    public float duration;
    public bool flaglocalspace;
    private float time = 0;


    // Use this for initialization
    void Start()
    {
        if (flaglocalspace)
          startpoint = transform.localPosition;
        else
            startpoint = transform.position;
        
    }

    public void create(Vector3 dpoint, float time, bool local)
    {
        flaglocalspace = local;
        duration = time;
        enpoint = dpoint;
        
    }

   

    // Update is called once per frame
    void Update()
    {

        // Each frame covers the fraction deltaTime × 2 / duration of the remaining gap, so the
        // motion slows near the end and never lands exactly. With duration 0.5 at 60 fps, that is
        // about 0.067 of the gap per frame.
        float rate = 1 / duration;
        if (flaglocalspace)

            transform.localPosition = Vector3.Lerp(transform.localPosition, enpoint, Time.deltaTime * rate * 2);

        else

            transform.position = Vector3.Lerp(transform.position, enpoint, Time.deltaTime * rate * 2);
               
   


    }

    
}

public class CCScaleTo : MonoBehaviour
{

    public Vector3 target;
    public float duration;


    public void create(Vector3 scale, float time)
    {
        duration = time;
        target = scale;

    }

    // Update is called once per frame
    void Update()
    {

        // Eases like CCMoveTo; a duration of 0 gives an infinite rate, which snaps to the target.
        float rate = 1 / duration;
        transform.localScale = Vector3.Lerp(transform.localScale, target, Time.deltaTime * rate * 2);

    }
}
