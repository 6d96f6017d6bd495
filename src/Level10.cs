/*
 * Drives this level's tap and drag puzzles from one component placed on many objects, and each
 * branch is chosen by the object's name. An object named "scene" becomes a single kept copy across
 * scene loads. Saw tools and their drop colliders cut wood in three steps, a bag takes books and
 * opens the minigame, a glasses panel opens a grid of lens buttons, and a thorn and "kanta" pair
 * toggle a plucker tool. Most taps and trigger hits hide the guide "arrow" child and remove the
 * collider so the step fires once, then schedule the next step with Invoke. ShowNextTool undoes
 * the gray, disabled look to unlock the following tool.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level10 : MonoBehaviour {

    /// <summary>
    /// Shared by every Level10 component, so it totals all "kanta" drops in the process, and
    /// nothing here resets it.
    /// </summary>
    public static int kantacount = 0;

    public GameObject wood, wood2, saw, toolsaw;

    public GameObject collider;

    public Sprite sprtbig;

    public GameObject booksinbag;

    public GameObject glasses;
    public List<Sprite> glassesList;
    public GameObject glassesgrid;

    public GameObject lipshappy, lipnormal;

    public GameObject heartparticle;

    /// <summary>
    /// The kept "scene" object. Level10minigame deactivates it on entry, and a fresh "scene" copy
    /// turns it back on when level10 loads again.
    /// </summary>
    public static GameObject INSTANCE;

    public GameObject nexttool,closebtn;
    public GameObject currenttool;

    public GameObject RateUsDiaglogue;

    void Start()
    {
        // Forces a width-to-height ratio of 0.667, a portrait 667 by 1000 view, whatever the
        // screen shape.
        Camera.main.aspect = 667f/1000;
        print(Camera.main.pixelHeight);
        if (gameObject.name == "scene")
        {
            // The first "scene" object survives loads. Any later copy, such as the one built when
            // level10 reloads, reactivates the kept one and removes itself, so the scene is not
            // duplicated.
            if (INSTANCE == null)
            {
                INSTANCE = gameObject;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                INSTANCE.SetActive(true);
                Destroy(gameObject, 0f);
            }
        }
    }
    void OnMouseDown()
    {

        print(gameObject.name);
        if (gameObject.name == "tool_saw1" || gameObject.name == "tool_saw2" || gameObject.name == "tool_saw3")
        {
            GetComponent<AudioSource>().Play(); 
            transform.Find("arrow").GetComponent<SpriteRenderer>().enabled = false;
            // Removing the collider stops further taps. MoveWoodDown fires at 4.8 s, before the
            // object is destroyed at 5 s, because the Invoke needs the object still alive.
            Destroy(GetComponent<BoxCollider2D>());
            GetComponent<MoveHandForever>().enabled = true;
            Invoke("MoveWoodDown", 4.8f);
            Destroy(gameObject, 5f);


        }
        // Lens buttons are named "1" up to the list count, and the name picks the sprite one below
        // it, so button "2" shows glassesList[1]. With an empty list nothing matches.
        for (int i = 1; i <= glassesList.Count;i++)
        {
            if (gameObject.name == i.ToString())
            {
                // Removes any running scale tween so only the new one drives the scale, which
                // grows the glasses from zero to full size at a 0.1 s rate.
                Destroy(glasses.GetComponent<CCScaleTo>());
                glasses.transform.localScale  = Vector2.zero;
                glasses.AddComponent<CCScaleTo>().create(Vector3.one, 0.1f);
                glasses.GetComponent<SpriteRenderer>().sprite = glassesList[i - 1];
                // The pressed button shrinks to 0.8, and OnMouseUp restores it to 1.
                gameObject.transform.localScale = new Vector2(0.8f, 0.8f);
                Destroy(Instantiate(heartparticle, glasses.transform.position, Quaternion.identity), 1f);
                closebtn.SetActive(true);
                break;
            }
        }

        if (gameObject.name == "btnclose")
        {
            
            // Grays and disables the current tool, the look that ShowNextTool reverses, and shows
            // the rate dialog after 2.5 s.
            currenttool.GetComponent<BoxCollider2D>().enabled = false;
            currenttool.GetComponent<SpriteRenderer>().color = Color.gray;
            Instantiate(heartparticle, Vector3.zero, Quaternion.identity);
            Invoke("showlevelcomplete", 2.5f);
            // Hides the panel holding the close button and swaps the normal lips for the happy
            // ones.
            gameObject.transform.parent.gameObject.SetActive(false);
            lipshappy.GetComponent<SpriteRenderer>().enabled = true;
            lipnormal.GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("character").GetComponent<AudioSource>().Play();

        }
    }

    void showlevelcomplete()
    {
        Instantiate(RateUsDiaglogue, Vector3.zero, Quaternion.identity);
    }

    void OnMouseUp()
    {
        for (int i = 1; i <= glassesList.Count; i++)
        {
            if (gameObject.name == i.ToString())
            {
                gameObject.transform.localScale = Vector2.one;
                break;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Books dropped on the open bag: the bag stops detecting, the filled-bag image shows for 2
        // s, and the books lose dragging, snap into place and gray out before the scene change at
        // 1 s.
        if (gameObject.name == "bag_open" && col.gameObject.name == "books")
        {
            transform.Find("arrow").GetComponent<SpriteRenderer>().enabled = false;
            Destroy(GetComponent<BoxCollider2D>());
            booksinbag.SetActive(true);
            Destroy(booksinbag, 2f);
            Destroy(col.GetComponent<DragScript>());
            col.transform.localPosition = new Vector2(-0.04f, -1.18f);
            col.GetComponent<SpriteRenderer>().color = Color.gray;
            Invoke("changeScene", 1f);

            
        }

        // The panel dragged onto the glasses opens the lens grid, widening it from zero width to
        // full size. This branch keeps its collider, so it can fire again.
        if (gameObject.name == "glasses" && col.gameObject.name == "panel_glasses")
        {
            transform.Find("arrow").GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<AudioSource>().Play(); 
            glassesgrid.SetActive(true);
            Destroy(glassesgrid.GetComponent<CCScaleTo>());
            glassesgrid.transform.localScale = new Vector2(0, 1);
            glassesgrid.AddComponent<CCScaleTo>().create(Vector3.one, 0.2f);
            // Snaps the panel into place and gives it a fresh DragScript after removing the old
            // one.
            Destroy(col.GetComponent<DragScript>());
            col.transform.localPosition = new Vector2(-0.04f, -2.44f);
            col.gameObject.AddComponent<DragScript>();
            

            col.GetComponent<Animator>().enabled = false;
            
        }

        // Each of the three saw colliders accepts the dragged saw panel once, shows the saw, and
        // pins the panel at (0, 2.54) with dragging removed. Only this first one also resets the
        // panel sprite and copies the panel's big sprite into this component's sprtbig.
        if (gameObject.name == "tool_sawcollider1" && col.gameObject.name == "panel_saw")
        {
            transform.Find("arrow").GetComponent<SpriteRenderer>().enabled = false;
            Destroy(GetComponent<BoxCollider2D>());
            saw.SetActive(true);
            col.GetComponent<SpriteRenderer>().sprite = col.GetComponent<DragScript>().sprtnormal;

            sprtbig = col.GetComponent<DragScript>().sprtbig;
            Destroy(col.GetComponent<DragScript>());
            col.transform.localPosition = new Vector2(0, 2.54f);
            
        }

        if (gameObject.name == "tool_sawcollider2" && col.gameObject.name == "panel_saw")
        {
            transform.Find("arrow").GetComponent<SpriteRenderer>().enabled = false;
            Destroy(GetComponent<BoxCollider2D>());
            saw.SetActive(true);
            Destroy(col.GetComponent<DragScript>());
            col.transform.localPosition = new Vector2(0, 2.54f);
        }

        if (gameObject.name == "tool_sawcollider3" && col.gameObject.name == "panel_saw")
        {
            transform.Find("arrow").GetComponent<SpriteRenderer>().enabled = false;
            Destroy(GetComponent<BoxCollider2D>());
            saw.SetActive(true);
            Destroy(col.GetComponent<DragScript>());
            col.transform.localPosition = new Vector2(0, 2.54f);
        }

        // The plucker takes the thorn only while its own sprite shows. It then swaps to the
        // "picker" child, slides the fruit tray to x -2, hides the tray's kanta and removes the
        // thorn.
        if (gameObject.name == "thorn" && col.gameObject.name == "panel_pluckercollider" && col.transform.parent.GetComponent<SpriteRenderer>().enabled == true)
        {
            col.transform.parent.GetComponent<SpriteRenderer>().enabled = false;
            col.transform.parent.Find("picker").GetComponent<SpriteRenderer>().enabled = true;
            col.transform.parent.Find("picker").GetComponent<AudioSource>().Play(); 
            Destroy(GameObject.Find("fruite_tray").GetComponent<CCMoveTo>());
            GameObject.Find("fruite_tray").AddComponent<CCMoveTo>().create(new Vector3(-2f,-3.73f,0f),0.5f,false);
            GameObject.Find("fruite_tray").transform.Find("kanta").GetComponent<SpriteRenderer>().enabled = false;
            Destroy(this.gameObject,0f);

        }
        // This branch needs the picker showing, so it alternates with the thorn branch: the
        // plucker returns, this kanta hides, the count rises, and the tray slides back to x -4.88
        // with its kanta shown.
        if (gameObject.name == "kanta" && col.gameObject.name == "panel_pluckercollider" && col.transform.parent.transform.Find("picker").GetComponent<SpriteRenderer>().enabled == true)
        {
            col.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
            col.transform.parent.Find("picker").GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<AudioSource>().Play();
            kantacount ++;
            Destroy(GameObject.Find("fruite_tray").GetComponent<CCMoveTo>());
            GameObject.Find("fruite_tray").AddComponent<CCMoveTo>().create(new Vector3(-4.88f, -3.73f, 0f), 0.5f, false);
            GameObject.Find("fruite_tray").transform.Find("kanta").GetComponent<SpriteRenderer>().enabled = true;

        }
    }

   

    /// <summary>
    /// Runs on the tapped saw just before it is destroyed. The first and second cuts activate the
    /// collider object and make toolsaw draggable again with this component's sprtbig. The second
    /// and third also play the wood animation and remove the wood after 3 s. Only the third grays
    /// the saw and unlocks the next tool.
    /// </summary>
    void MoveWoodDown()
    {
        print("MoveWoodDown");
        if (gameObject.name == "tool_saw1")
        {
            GameObject.Find("woodcutsound").GetComponent<AudioSource>().Play(); 
            collider.SetActive(true);
            toolsaw.AddComponent<DragScript>();
            toolsaw.GetComponent<DragScript>().sprtbig = sprtbig;
        }
        if (gameObject.name == "tool_saw2")
        {
            GameObject.Find("woodcutsound").GetComponent<AudioSource>().Play();        
            wood.GetComponent<Animator>().enabled = true;
            Destroy(wood, 3f);
            collider.SetActive(true);
            toolsaw.AddComponent<DragScript>();
            toolsaw.GetComponent<DragScript>().sprtbig = sprtbig;
        }
        if (gameObject.name == "tool_saw3")
        {
            GameObject.Find("woodcutsound").GetComponent<AudioSource>().Play();        
            wood.GetComponent<Animator>().enabled = true;
            wood2.GetComponent<Animator>().enabled = true;
            Destroy(wood, 3f);
            Destroy(wood2, 3f);
            toolsaw.GetComponent<Animator>().enabled = false;
            toolsaw.GetComponent<SpriteRenderer>().color = Color.gray;
            ShowNextTool();
        }
    }

    /// <summary>
    /// Unlocks the next tool, then fades to black into level10minigame.
    /// </summary>
    void changeScene()
    {
        ShowNextTool();
        AutoFade.LoadLevel("level10minigame", 1f, 1f, Color.black);
    }

    /// <summary>
    /// Re-enables the tool's collider, white tint and animation, undoing the gray, disabled state.
    /// </summary>
    void ShowNextTool()
    {
        nexttool.GetComponent<BoxCollider2D>().enabled = true;
        nexttool.GetComponent<SpriteRenderer>().color = Color.white;
        nexttool.GetComponent<Animator>().enabled = true;
    }
}
