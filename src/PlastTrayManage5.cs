/*
 * A tray driven by the cocos2d ActionManager: UpdateActions is called each frame, and TrayMovesIn
 * and TrayMovesOut queue MoveTo actions with fixed targets and a 0.5 argument. It destroys cotton
 * after two seconds, the Plast-tagged object once cutManageBelly5.count reaches 3, and hBack once
 * hFront is full.
 */
using UnityEngine;
using UnityEngine.UI;
using cocos2d;

public class PlastTrayManage5 : ActionManager
{

    Vector3 trayPosOut;
    private Collider2D[] colls;
    public GameObject cotton;
    public GameObject tool;

    int getPef;

    public Image hFront;

    public GameObject hBack; 
    // Use this for initialization
    void Awake()
    {
        // The starting position is kept in Awake, before any queued move can change it.
        trayPosOut = transform.position;
    }

    void Start()
    {
        Destroy(cotton, 2f);
    }
    // Update is called once per frame
    void Update()
    {
        UpdateActions();
        if (cutManageBelly5.count >= 3)
        {
            
            Destroy(GameObject.FindWithTag("Plast"));
        }
        // The null check lets the tray work in scenes where no hFront image is assigned.
        if(hFront != null && hFront.fillAmount >= 1)
        {
            Destroy(hBack);
            System.GC.Collect();
        }
    }

    void TrayMovesIn()
    {
        AddAction(new MoveTo(new Vector3(-2.75f, -2.15f, 0), 0.5f, false));
        
    }

    void TrayMovesOut()
    {
        AddAction(new MoveTo(new Vector3(-8.86f, -2.15f, 0), 0.5f, false));
    }

}
