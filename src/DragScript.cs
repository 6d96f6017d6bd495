/*
 * Lets the player drag a tool sprite with the mouse and passes each press, drag and release to
 * per-scene handlers, which pick their behavior from the loaded scene name and this object's name.
 * OnMouseDown, OnMouseDrag and OnMouseUp call their handlers in a fixed order, and each handler
 * does nothing unless its scene is loaded. Rubbing tools fade the alpha of sprites in dirtList
 * while the tool is inside their 2D collider bounds, and grow a shared progress bar that is found
 * by name. Fully faded items are counted in cottoncount to decide when a step is done. On
 * completion a tool usually spawns a heart effect, removes its own DragScript so it can no longer
 * be dragged, and unlocks nexttool.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class DragScript : MonoBehaviour
{

    /// <summary>
    /// True between press and release. Only while it is set does OnMouseDrag move the object to the
    /// cursor.
    /// </summary>
    public bool isdragging;
    /// <summary>
    /// Local position the tool snaps back to on release. Level7 overwrites it for the brush, so the
    /// brush returns to that fixed spot instead.
    /// </summary>
    Vector3 startpoint;
    /// <summary>
    /// Number of dirtList items faded to zero alpha during the current step. Each scene compares it
    /// with its own threshold (3, 2 or 1) and resets it to 0 when the step completes.
    /// </summary>
    public int cottoncount=0;
    /// <summary>
    /// Hint arrows whose renderers isArrowShowing switches on or off together. Null entries are
    /// skipped.
    /// </summary>
    public List<GameObject> arrowList;
    /// <summary>
    /// Sprites the rubbing tools fade out. Each needs a BoxCollider2D, because its bounds are the
    /// hit test.
    /// </summary>
    public List<GameObject> dirtList;
    /// <summary>
    /// Target visibility that isArrowShowing applies to every arrow. It is set true only briefly
    /// around a call, so the later calls hide the arrows.
    /// </summary>
    public bool isarrowshowing;
    public GameObject heartparticle;
    public GameObject heartparticle2;
    /// <summary>
    /// Tool unlocked when this one finishes. ShowNexttool activates it, while ShowNextTool2 only
    /// re-enables its collider, color and animator, so it must already be active for that path.
    /// </summary>
    public GameObject nexttool;
    /// <summary>
    /// Object whose BoxCollider2D is switched on only while the Level10 towel or saw is held. It
    /// may be left unassigned, and every use checks it for null.
    /// </summary>
    public GameObject sawcollider;

    public Sprite sprtnormal; // these are for level 10
    public Sprite sprtbig;
    /// <summary>
    /// Tint marking a tool that is finished and can no longer be used.
    /// </summary>
    Color toolgrayed = Color.gray;

    // Use this for initialization
    void Start()
    {
        // Captured before any drag so that OnMouseUp has a resting place to return to.
        startpoint = transform.localPosition;
        // Replaces any Inspector value with the sprite shown at start. Level10TouchEnded restores
        // this sprite on every release.
        sprtnormal = GetComponent<SpriteRenderer>().sprite;

    }

    void OnMouseDown()
    {
        // While any active object named "minigame" exists, presses are ignored: isdragging stays
        // false, no sound plays, and no began-handler runs.
        if (GameObject.Find("minigame") != null)
        {
            return;
        }

        isdragging = true;
        // Requires an AudioSource on every dragged tool, because GetComponent would return null
        // and Play would throw.
        GetComponent<AudioSource>().Play();

        Level6TouchBegan();
        Level7TouchBegan();
        ToysMiniGameTouchBegan();
        Level8TouchBegan();
        Level9TouchBegan();
        Level10TouchBegan();
        Level10MiniGameTouchBegan();

        // Shows the hint arrows at once. The flag is then cleared before the delayed call fires,
        // so the call two seconds later hides them again.
        isarrowshowing = true;
        isArrowShowing();
        Invoke("isArrowShowing",2f);
        isarrowshowing = false;
    }

    void OnMouseDrag()
    {
        if (isdragging)
        {
            // Input.mousePosition has z = 0, so the converted point's depth comes from the camera.
            // The next line forces z to 10 so the tool always sits at the same depth.
            Vector3 screenpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            screenpos = new Vector3(screenpos.x, screenpos.y, 10);
            this.transform.position = screenpos;
        }

        // The move handlers run on every drag frame even when isdragging is false, so their
        // rubbing checks use the tool's current, unchanged position.
        Level6TouchMove();
        Level7TouchMove();
        ToysMiniGameTouchMove();
        Level8TouchMove();
        Level9TouchMove();
        Level10TouchMove();
    }

    void OnMouseUp()
    {
        // Hides the arrows immediately on release, overriding any pending delayed call.
        isarrowshowing = false;
        isArrowShowing();
        
        isdragging = false;
        // Snaps back before the ended-handlers run, so a handler that sets its own localPosition
        // (the toy back scene, the Level6 tube, the Level10 plucker) wins over startpoint.
        transform.localPosition = startpoint;
        Level6TouchEnded();
        Level7TouchEnded();
        ToysMiniGameTouchEnded();
        Level8TouchEnded();
        Level9TouchEnded();
        Level10TouchEnded();
        Level10MiniGameTouchEnded();
    }

    void Level6TouchBegan()
    {
        // In Level6, holding any tool stops its idle animation and switches the character to the
        // sad face until release.
        if (Application.loadedLevelName=="Level6")
        {
            GetComponent<Animator>().enabled = false;
            GameObject.Find("character").transform.Find("sad").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("character").transform.Find("happy").GetComponent<SpriteRenderer>().enabled = false;

            if (this.gameObject.name=="cotton")
            {
                ShowBar(true);
            }
        }
    }

    void Level6TouchMove()
    {
        if (Application.loadedLevelName == "Level6")
        {
            if(this.gameObject.name=="cotton")
            {
                // Each drag frame, every dirt item whose collider bounds contain the tool's x/y
                // loses 0.02 alpha. Starting from alpha 1, that takes about 50 frames. Each hit
                // frame also adds 0.02/3 to the bar, so one item adds about 0.33, and three items
                // fill it to about 1.
                foreach (var item in dirtList)
                {
                    print("removing dirt....");

                    Bounds b = item.GetComponent<BoxCollider2D>().bounds;
                    if (b.Contains(new Vector2(transform.position.x, transform.position.y)) == true)
                    {
                        print("removing dirt....");
                        if (item.GetComponent<SpriteRenderer>().color.a > 0)
                        {
                            // Rebuilding the color sets RGB to white and keeps only the reduced
                            // alpha, so any tint on the dirt sprite is lost on the first rub.
                            item.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f,
                                item.GetComponent<SpriteRenderer>().color.a - 0.02f);

                            GameObject barfill = GameObject.Find("barbg").transform.Find("barfill").gameObject;
                            barfill.transform.localScale = new Vector2(1f, barfill.transform.localScale.y + 0.02f / 3);
                            // The count rises only in the frame where alpha crosses to zero or
                            // below. After that, the alpha > 0 check skips the item, so it is
                            // never counted twice.
                            if (item.GetComponent<SpriteRenderer>().color.a <= 0)
                            {
                                cottoncount++;
                            }
                        }

                    }
                }
            }
        }
    }

    /// <summary>
    /// Completion is checked only on release, so the cotton can fade all three items and still
    /// stays draggable until the player lets go.
    /// </summary>
    void Level6TouchEnded()
    {
        if (Application.loadedLevelName == "Level6")
        {
            if (this.gameObject.name == "cotton")
            {
                ShowBar(false);
                // Three faded items finish the cotton. It is grayed and its DragScript removed,
                // and the lazer tool's collider and animator are switched on as the next step.
                if (cottoncount>=3)
                {
                    Instantiate(heartparticle, new Vector2(-0.5f, 0.25f), Quaternion.identity);
                    cottoncount = 0;
                    this.gameObject.GetComponent<SpriteRenderer>().color = toolgrayed;
                    // Destroy takes effect at the end of the frame, so the rest of this method and
                    // the remaining ended-handlers still run for this release.
                    Destroy(this.GetComponent<DragScript>());

                    GameObject.Find("tools").transform.Find("lazer").GetComponent<BoxCollider2D>().enabled = true;
                    GameObject.Find("tools").transform.Find("lazer").GetComponent<Animator>().enabled = true;              
                }
            }

            if (this.gameObject.name == "tube")
            {
                // Level6.creamdropcount is a static counter on another class. Resetting it to 0
                // here stops a later release from counting the same drops again.
                if (Level6.creamdropcount >= 3)
                {
                    Level6.creamdropcount = 0;
                    Instantiate(heartparticle, Vector2.zero, Quaternion.identity);
                    this.GetComponent<DragScript>().isarrowshowing = false;
                    this.GetComponent<DragScript>().isArrowShowing();
                    Destroy(this.GetComponent<DragScript>());
                    // Parks the finished tube at a fixed spot. This overrides the startpoint reset
                    // OnMouseUp just made.
                    transform.localPosition = new Vector2(2.24f, -3.15f);
                    GetComponent<SpriteRenderer>().color = Color.gray;
                    ShowNexttool();
                    GameObject.Find("character").transform.Find("happy").GetComponent<AudioSource>().Play();
                }          
            }
            // Runs on every Level6 release, finished or not, undoing the sad face set in
            // Level6TouchBegan.
            GameObject.Find("character").transform.Find("sad").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("character").transform.Find("happy").GetComponent<SpriteRenderer>().enabled = true;
            isArrowShowing();
        }
    }

    void Level7TouchBegan()
    {
        if (Application.loadedLevelName == "Level7")
        {
            GetComponent<Animator>().enabled = false;
            if (this.gameObject.name == "brush")
            {
                ShowBar(true);
                // Redirects where the brush returns to after release, because OnMouseUp uses
                // startpoint.
                startpoint = new Vector2(1.97f, -1.97f);
                // The brush sound is assumed to loop on its own object. Raising its volume to 1
                // while held and back to 0 on release switches it audibly on and off.
                GameObject.Find("brushsound").GetComponent<AudioSource>().volume = 1f;
            }
            if (this.gameObject.name =="football")
            {
                // Swaps the football's own sprite for its child "football2" while held, and shows
                // the arrow on the empty box as a drop hint.
                this.GetComponent<SpriteRenderer>().enabled = false;
                this.transform.Find("football2").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("emptybox").transform.Find("arrow").GetComponent<SpriteRenderer>().enabled = true;
            }
        }

        // The toy back scene is handled here too. Holding the cotton shows the bar and starts its
        // sound at full volume.
        if (Application.loadedLevelName == "toyminigambackscene")
        {
            GetComponent<Animator>().enabled = false;
            if (this.gameObject.name == "cotton")
            {
                ShowBar(true);
                GetComponent<AudioSource>().volume = 1f;
                GetComponent<AudioSource>().Play();
            }
        }
    }

    void Level7TouchMove()
    {
        if (Application.loadedLevelName == "Level7")
        {
            if (this.gameObject.name == "brush")
            {
                // The character's "hair" child is the only target. Each frame the brush is inside
                // its bounds, its alpha drops by 0.004 and the bar grows by 0.004, so 250 frames
                // take alpha from 1 to 0 and the bar from 0 to about 1.
                GameObject item = GameObject.Find("character").transform.Find("hair").gameObject;
                Bounds b = item.GetComponent<BoxCollider2D>().bounds;
                if (b.Contains(new Vector2(transform.position.x, transform.position.y)) == true)
                {
                    print("removing dirt....");
                    if (item.GetComponent<SpriteRenderer>().color.a > 0)
                    {
                        item.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f,
                            item.GetComponent<SpriteRenderer>().color.a - 0.004f);

                        GameObject barfill = GameObject.Find("barbg").transform.Find("barfill").gameObject;
                        barfill.transform.localScale = new Vector2(1f, barfill.transform.localScale.y + 0.004f);
                        if (item.GetComponent<SpriteRenderer>().color.a <= 0)
                        {
                            // This check is reached only in the single frame when alpha first hits
                            // zero. If the bar has not passed 1 by then, later frames skip the
                            // item because its alpha is no longer above 0.
                            if (barfill.transform.localScale.y >1f)
                            {
                                GameObject.Find("brushsound").GetComponent<AudioSource>().volume = 0f;

                                Destroy(this.GetComponent<DragScript>());
                                // After its DragScript is removed, the brush is handed to a
                                // CCMoveTo component with a point 7 units to the right, and the
                                // football is enabled as the next tool.
                                this.gameObject.AddComponent<CCMoveTo>().create(
                                    new Vector3(this.transform.position.x + 7.0f, this.transform.position.y, 0.0f),
                                    1.0f, true);
                                ShowBar(false);
                                Instantiate(heartparticle, new Vector2(0f, 2f), Quaternion.identity);
                                GameObject.Find("football").GetComponent<BoxCollider2D>().enabled = true;
                                GameObject.Find("football").GetComponent<Animator>().enabled = true;                            
                            }
                           
                        }
                    }

                }
            }
        }
        if (Application.loadedLevelName == "toyminigambackscene")
        {
            if (this.gameObject.name == "cotton")
            {
                // Same rubbing as Level6: 0.02 alpha and 0.02/3 bar per frame. Here, though, each
                // faded item spawns a heart where it lies, and the third one finishes the cotton
                // during the drag rather than on release.
                foreach (var item in dirtList)
                {
                    print("removing dirt....");

                    Bounds b = item.GetComponent<BoxCollider2D>().bounds;
                    if (b.Contains(new Vector2(transform.position.x, transform.position.y)) == true)
                    {
                        print("removing dirt....");
                        if (item.GetComponent<SpriteRenderer>().color.a > 0)
                        {
                            item.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f,
                                item.GetComponent<SpriteRenderer>().color.a - 0.02f);
                            GameObject barfill = GameObject.Find("barbg").transform.Find("barfill").gameObject;
                            barfill.transform.localScale = new Vector2(1f, barfill.transform.localScale.y + 0.02f/3);
                            if (item.GetComponent<SpriteRenderer>().color.a <= 0)
                            {
                                Instantiate(heartparticle, item.transform.position, Quaternion.identity); 
                                cottoncount++;
                                if (cottoncount>=3)
                                {
                                    // Finishing mutes the cotton, stops further drags, plays its
                                    // animator with speed -1, and hides the whole bar object. The
                                    // cotton object is destroyed half a second later.
                                    this.GetComponent<AudioSource>().volume = 0f;
                                    Destroy(this.GetComponent<DragScript>());
                                    this.GetComponent<Animator>().enabled = true;
                                    this.GetComponent<Animator>().speed = -1;
                                    GameObject.Find("barbg").SetActive(false);
                                    cottoncount = 0;
                                    isarrowshowing = false;
                                    isArrowShowing();
                                    ShowNexttool();
                                    Destroy(this.gameObject,0.5f);
                                }
                            }                           
                        }
                    }
                }
            }
        }
    }

    void Level7TouchEnded()
    {
        if (Application.loadedLevelName == "Level7")
        {
            if (this.gameObject.name=="brush")
            {
                ShowBar(false);
                GameObject.Find("brushsound").GetComponent<AudioSource>().volume = 0f;
            }

            
        }

        if (Application.loadedLevelName == "toyminigambackscene")
        {
            // Every release in the toy back scene parks the tool at this fixed spot, replacing the
            // startpoint reset.
            this.transform.localPosition = new Vector2(1.97f, -1.97f);

            if (this.gameObject.name == "bandich")
            {
                // Level7.bandichcount is a static counter on another class. Three or more finish
                // the bandage, and it is reset so the count starts fresh.
                if (Level7.bandichcount >= 3)
                {
                    Level7.bandichcount = 0;
                    // Unlock progress, stored under "NewFiveLevels" with a default of 5, moves
                    // only from exactly 7 to 8. A stored value already past 7 is left alone.
                    if (PlayerPrefs.GetInt("NewFiveLevels",5)==7)
                    {
                        PlayerPrefs.SetInt("NewFiveLevels", 8);
                        PlayerPrefs.Save();
                    }
                    // Removing the collider stops further mouse events on the bandage during the
                    // half-second before the object is destroyed.
                    Destroy(this.GetComponent<BoxCollider2D>());
                    GetComponent<Animator>().enabled = true;
                    GetComponent<Animator>().speed = -1;
                    Instantiate(heartparticle, Vector2.zero, Quaternion.identity);
                    GameObject character = GameObject.Find("character");
                   
                    // Swaps the sad lips for the happy lips and plays the happy lips' sound as
                    // feedback.
                    character.transform.Find("lipssad").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject item = character.transform.Find("lipshappy").gameObject;
                    item.GetComponent<SpriteRenderer>().enabled = true;
                    item.GetComponent<AudioSource>().Play();
                    Destroy(this.gameObject,0.5f);
                    nexttool.SetActive(true);
                }

            }

            if (this.gameObject.name=="cotton")
            {
                ShowBar(false);
                GetComponent<AudioSource>().volume = 0f;
            }
        }
    }

    void ToysMiniGameTouchBegan()
    {
        if (Application.loadedLevelName== "toysminigame")
        {
            // Raises the held toy's sorting order to 1 so it draws above toys at order 0. Release
            // puts it back to 0.
            this.GetComponent<SpriteRenderer>().sortingOrder = 1;
        }
    }

    void ToysMiniGameTouchMove()
    {

    }

    void ToysMiniGameTouchEnded()
    {
        if (Application.loadedLevelName == "toysminigame")
        {
            this.GetComponent<SpriteRenderer>().sortingOrder = 0;
        }  
    }

    void Level8TouchBegan()
    {
        // Any tool held in either Level8 scene stops its idle animation. The towel also shows the
        // bar and starts its sound.
        if (Application.loadedLevelName =="Level8" || Application.loadedLevelName == "Level8backscene")
        {
           
            GetComponent<Animator>().enabled = false;
            if (this.gameObject.name=="towel")
            {
                ShowBar(true);
                GetComponent<AudioSource>().volume = 1f;
                GetComponent<AudioSource>().Play();
            }
        }

        if (Application.loadedLevelName== "Level8backscene")
        {
            if (this.gameObject.name == "bandich")
            {
                GetComponent<Animator>().enabled = false;
                print("disabling bandich animator.....");
            }
            
        }
    }

    void Level8TouchMove()
    {
        if (Application.loadedLevelName =="Level8")
        {
            if(this.gameObject.name=="towel")
            {
                // Same per-frame rubbing as Level6: 0.02 alpha and 0.02/3 bar. A heart spawns at
                // each fully faded item, and the third one finishes the towel while it is still
                // being dragged.
                foreach (var item in dirtList)
                {
                    print("removing dirt....");

                    Bounds b = item.GetComponent<BoxCollider2D>().bounds;
                    if (b.Contains(new Vector2(transform.position.x, transform.position.y)) == true)
                    {
                        print("removing dirt....");
                        if (item.GetComponent<SpriteRenderer>().color.a > 0)
                        {
                            item.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f,
                                item.GetComponent<SpriteRenderer>().color.a - 0.02f);

                            GameObject barfill = GameObject.Find("barbg").transform.Find("barfill").gameObject;
                            barfill.transform.localScale = new Vector2(1f, barfill.transform.localScale.y + 0.02f / 3);
                            if (item.GetComponent<SpriteRenderer>().color.a <= 0)
                            {
                                Instantiate(heartparticle, item.transform.position, Quaternion.identity);
                                cottoncount++;
                                if (cottoncount>=3)
                                {
                                    ShowNexttool();
                                    Destroy(this.GetComponent<DragScript>());
                                    // The finished towel is moved out toward x = 5 by a CCMoveTo
                                    // component, and its "toolcomingsound" child announces the
                                    // next tool.
                                    this.gameObject.AddComponent<CCMoveTo>().create(new Vector3(5, transform.position.y, 0), 0.5f, true);
                                    cottoncount = 0;
                                    ShowBar(false);
                                    this.GetComponent<AudioSource>().volume = 0f;
                                    this.transform.Find("toolcomingsound").GetComponent<AudioSource>().Play();
                                }
                            }

                        }
                    }
                }
            }
        }

    }

    void Level8TouchEnded()
    {
        if (Application.loadedLevelName == "Level8")
        {
            if (this.gameObject.name == "towel")
            {
                ShowBar(false);
                this.GetComponent<AudioSource>().volume = 0f;
            }
        }

        if (Application.loadedLevelName == "Level8backscene")
        {
            if (this.gameObject.name=="bandich")
            {
                // Level8.bandichcount is a static counter on another class. At 3 or more the
                // bandage finishes, two heart effects play, and progress moves from exactly 8 to
                // 9.
                if (Level8.bandichcount >= 3)
                {
                    Level8.bandichcount = 0;
                    // With the collider gone, the bandage takes no more input while its animator
                    // runs at speed -1 for the half-second before the object is destroyed.
                    Destroy(this.GetComponent<BoxCollider2D>());
                    GetComponent<Animator>().enabled = true;
                    GetComponent<Animator>().speed = -1;
                    print("bandich going back here...");
                    Instantiate(heartparticle, Vector2.zero, Quaternion.identity);
                    Instantiate(heartparticle2, Vector2.zero, Quaternion.identity);

                    if (PlayerPrefs.GetInt("NewFiveLevels",5)==8)
                    {
                        PlayerPrefs.SetInt("NewFiveLevels", 9);
                        PlayerPrefs.Save();
                    }
                    Destroy(this.gameObject,0.5f);
                }
            }
        }

        
    }

    void Level9TouchBegan()
    {
        if (Application.loadedLevelName == "Level9")
        {
            // The Level9 brush swaps visuals while held: its own renderer is shown and the
            // "brush1" child's is hidden, and release reverses the swap.
            if (this.gameObject.name== "brush")
            {
                GetComponent<Animator>().enabled = false;
                GetComponent<SpriteRenderer>().enabled = true;
                this.transform.Find("brush1").GetComponent<SpriteRenderer>().enabled = false;
                ShowBar(true);
            }

            // Objects named "1" through "8" are lifted to sorting order 26 and scaled to 1.1 while
            // held. Level9TouchEnded puts them back at 25 and scale 1. The loop stops at the first
            // name that matches.
            for (int i = 1; i <=8; i++)
            {
                if (this.gameObject.name==i.ToString())
                {
                    this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 26;
                    this.gameObject.transform.localScale = new Vector2(1.1f, 1.1f);

                    break;
                }    
            }

            if (this.gameObject.name=="xray")
            {
                GetComponent<Animator>().enabled = false;
                GetComponent<AudioSource>().Play();
                GetComponent<AudioSource>().volume = 1f;
            }

            // Picking up the tissue shows the bar and flashes the hint arrows, hiding them again
            // two seconds later, just as OnMouseDown does.
            if (this.gameObject.name == "tissue")
            {
                print("appplying tissue.......");
                ShowBar(true);
                isarrowshowing = true;

                
                isArrowShowing();
                Invoke("isArrowShowing", 2f);
                isarrowshowing = false;
            }
            if (this.gameObject.name == "picker")
            {
                GetComponent<Animator>().enabled = false;
            }

            if (this.gameObject.name == "teeth remover_panel")
            {
                GetComponent<Animator>().enabled = false;
            }
        }

    }

    void Level9TouchMove()
    {
        if (Application.loadedLevelName == "Level9")
        {
            if (this.gameObject.name == "tissue")
            {
                // Each hit frame takes 0.02 alpha and adds 0.02/2 to the bar, so one item fades in
                // about 50 frames and adds about 0.5, and two items fill the bar to about 1.
                foreach (var item in dirtList)
                {
                    print("removing dirt....");

                    Bounds b = item.GetComponent<BoxCollider2D>().bounds;
                    if (b.Contains(new Vector2(transform.position.x, transform.position.y)) == true)
                    {
                        print("removing dirt....");
                        if (item.GetComponent<SpriteRenderer>().color.a > 0)
                        {
                            item.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f,
                                item.GetComponent<SpriteRenderer>().color.a - 0.02f);
                            GameObject barfill = GameObject.Find("barbg").transform.Find("barfill").gameObject;
                            barfill.transform.localScale = new Vector2(1f, barfill.transform.localScale.y + 0.02f / 2);
                            if (item.GetComponent<SpriteRenderer>().color.a <= 0)
                            {
                                // Each fully faded item mutes the tissue and spawns a heart.
                                // Completion waits for release, in Level9TouchEnded.
                                this.GetComponent<AudioSource>().volume = 0f;
                                cottoncount++;
                                Instantiate(heartparticle, item.transform.position, Quaternion.identity);
                            }
                        }
                    }
                }
            }

            
        }
    }

    void Level9TouchEnded()
    {
        if (Application.loadedLevelName == "Level9")
        {
            if (this.gameObject.name == "brush")
            {
                GetComponent<SpriteRenderer>().enabled = false;
                this.transform.Find("brush1").GetComponent<SpriteRenderer>().enabled = true;
                ShowBar(false);
            }

            if (this.gameObject.name == "tissue")
            {
                GetComponent<AudioSource>().volume = 0f;
                ShowBar(false);
                // Two faded items finish the tissue step. The tissue box is grayed and loses its
                // Level9 component, this DragScript is removed, and nexttool is activated.
                if (cottoncount>=2)
                {
                    Instantiate(heartparticle2, new Vector2(-0.5f, 0.25f), Quaternion.identity);
                    cottoncount = 0;
                    GameObject.Find("character").GetComponent<AudioSource>().Play();
                    GameObject.Find("tools").transform.Find("tissue box_filled").GetComponent<SpriteRenderer>().color = toolgrayed;
                    Destroy(GameObject.Find("tools").transform.Find("tissue box_filled").GetComponent<Level9>());
                    Destroy(this.GetComponent<DragScript>());
                    ShowBar(false);
                    nexttool.SetActive(true);
                }

                // On every release, finished or not, the tissue itself is hidden and made
                // unclickable, and the filled tissue box is shown again with its empty look
                // hidden. A new tissue must come from the box.
                this.GetComponent<BoxCollider2D>().enabled = false;
                this.GetComponent<SpriteRenderer>().enabled = false;

                GameObject.Find("tools").transform.Find("tissue box_filled").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("tools").transform.Find("tissue box_filled").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("tools").transform.Find("tissue box_filled").transform.Find("tissueboxempty").GetComponent<SpriteRenderer>().enabled = false;
            }

            if (this.gameObject.name =="xray")
            {
                GetComponent<AudioSource>().volume = 0f;
            }

            for (int i = 1; i <= 8; i++)
            {
                if (this.gameObject.name == i.ToString())
                {
                    this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 25;
                    this.gameObject.transform.localScale = Vector2.one;

                    break;
                }
            }
        }
    }

    void Level10TouchBegan()
    {
        print("Level10TouchBegan");
        // Level10 disables the held tool's animator. The towel is doubled in size and the saw
        // shrunk to normal while held, and each restores its scale on release.
        if (Application.loadedLevelName== "Level10")
        {
            GetComponent<Animator>().enabled = false;
            if (this.gameObject.name=="towel")
            {
                ShowBar(true);
                GetComponent<AudioSource>().volume = 1f;
                GetComponent<AudioSource>().Play();

                // Enables the saw collider's BoxCollider2D only while the towel is held. The saw
                // branch below also activates the object itself.
                if (sawcollider != null)
                {
                    sawcollider.GetComponent<BoxCollider2D>().enabled = true;
                }

                transform.localScale = new Vector2(2f, 2f);
                print("towel...began...");
            }

            if (this.gameObject.name == "panel_saw")
            {
                print("level saw touchbegan......");
                transform.localScale = Vector2.one;
                if (sawcollider != null)
                {
                    sawcollider.SetActive(true);
                    sawcollider.GetComponent<BoxCollider2D>().enabled = true;
                }
            }

            if (this.gameObject.name=="panel_plucker")
            {
                print("level plucker touchbegan......");
                transform.localScale = new Vector2(1.25f, 1.25f);
            }
        }
    }

    void Level10TouchMove()
    {
        if (Application.loadedLevelName =="Level10")
        {
            if (this.gameObject.name == "towel")
            {
                // Each hit frame takes 0.005 alpha and adds 0.005 to the bar, so an item fades in
                // about 200 frames and the bar grows by about 1. A single faded item is enough to
                // finish the towel.
                foreach (var item in dirtList)
                {
                    print("removing dirt....");

                    Bounds b = item.GetComponent<BoxCollider2D>().bounds;
                    if (b.Contains(new Vector2(transform.position.x, transform.position.y)) == true)
                    {
                        print("removing dirt....");
                        if (item.GetComponent<SpriteRenderer>().color.a > 0)
                        {
                            item.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f,
                                item.GetComponent<SpriteRenderer>().color.a - 0.01f / 2);

                            GameObject barfill = GameObject.Find("barbg").transform.Find("barfill").gameObject;
                            barfill.transform.localScale = new Vector2(1f, barfill.transform.localScale.y + 0.01f/2);
                            if (item.GetComponent<SpriteRenderer>().color.a <= 0)
                            {
                                Instantiate(heartparticle, item.transform.position, Quaternion.identity);
                                cottoncount++;  
                                if (cottoncount>=1)
                                {
                                    // The finished towel is grayed, sent to a fixed point by a
                                    // CCMoveTo component, and restored to normal scale. The faded
                                    // item's collider is removed so it no longer counts as a hit
                                    // area.
                                    this.GetComponent<SpriteRenderer>().color = Color.gray;
                                    Destroy(this.GetComponent<DragScript>());
                                    this.gameObject.AddComponent<CCMoveTo>().create(new Vector3(-0.07f, 0.03f, 0), 0.5f, true);
                                    cottoncount = 0;
                                    ShowBar(false);
                                    this.GetComponent<AudioSource>().volume = 0f;
                                    this.transform.localScale = Vector2.one;
                                    ShowNextTool2();
                                    Destroy(item.GetComponent<BoxCollider2D>());
                                }
                            }
                        }
                    }
                }
            }

          
        }
    }

    void Level10TouchEnded()
    {
        print("Level10TouchEnded..........outer........");
        if (Application.loadedLevelName=="Level10")
        {
            print("Level10TouchEnded..........inner........");
            // Every Level10 release restores the sprite captured in Start, whichever tool was
            // held.
            GetComponent<SpriteRenderer>().sprite = sprtnormal;
            if (this.gameObject.name=="towel")
            {
                ShowBar(false);
                GetComponent<AudioSource>().volume = 0f;
                transform.localScale = Vector2.one;
                if (sawcollider != null)
                {
                    sawcollider.GetComponent<BoxCollider2D>().enabled = false;
                }
            }

            if (this.gameObject.name == "panel_saw")
            {
                print("Level10  saw touch ended");
                transform.localScale = Vector2.one;
                if (sawcollider != null)
                {
                    sawcollider.GetComponent<BoxCollider2D>().enabled = false;
                }
            }

            if (this.gameObject.name=="panel_plucker")
            {
                print("level 10 plucker  toucheneded called......");
                // Level10.kantacount is a static counter on another class. Four or more finish the
                // plucker, which is parked at a fixed spot, grayed and no longer draggable. The
                // next tool is then re-enabled through ShowNextTool2.
                if (Level10.kantacount >= 4)
                {
                    print(Level10.kantacount);
                    print("level 10 plucker going out here..............");
                    Level10.kantacount = 0;
                    this.GetComponent<DragScript>().isarrowshowing = false;
                    this.GetComponent<DragScript>().isArrowShowing();
                    Destroy(this.GetComponent<DragScript>());
                    transform.localPosition = new Vector2(0.066f, 1.275f);
                    GetComponent<SpriteRenderer>().color = Color.gray;
                    ShowNextTool2();
                    GameObject.Find("woodcutsound").GetComponent<AudioSource>().Play();
                }
                transform.localScale = Vector2.one;
            }
        }
    }

    void Level10MiniGameTouchBegan()
    {
        if (Application.loadedLevelName== "level10minigame")
        {
            // In this scene each tool has a child with the same name as itself. While the tool is
            // held, that child is shown at sorting order 4 in place of the parent sprite, and on
            // release the child drops to order 3 and is hidden again.
            this.transform.Find(this.gameObject.name).GetComponent<SpriteRenderer>().sortingOrder = 4;
            GetComponent<SpriteRenderer>().enabled = false;
            this.transform.Find(this.gameObject.name).GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    void Level10MiniGameTouchEnded()
    {
        if (Application.loadedLevelName== "level10minigame")
        {
            this.transform.Find(this.gameObject.name).GetComponent<SpriteRenderer>().sortingOrder = 3;
            GetComponent<SpriteRenderer>().enabled = true;
            this.transform.Find(this.gameObject.name).GetComponent<SpriteRenderer>().enabled = false;
        } 
    }

    /// <summary>
    /// Public so other scripts, and the delayed Invoke by name, can apply the current
    /// isarrowshowing flag to every arrow. With a null list it does nothing.
    /// </summary>
    public void isArrowShowing()
    {
        if (arrowList!=null)
        {
            // The loop runs backward over the list and skips destroyed or empty entries, so a
            // missing arrow does not stop the rest from being updated.
            for (int i = arrowList.Count - 1; i >= 0; i--)
            {
                GameObject item = arrowList[i];
                if (item != null)
                {
                    item.GetComponent<SpriteRenderer>().enabled = isarrowshowing;
                }
            }
        }
    }

    /// <summary>
    /// Toggles both the bar background and its "barfill" child. Requires an active object named
    /// "barbg", because GameObject.Find returns null otherwise and the property access would throw.
    /// </summary>
    void ShowBar(bool v)
    {
        GameObject.Find("barbg").GetComponent<SpriteRenderer>().enabled = v;
        GameObject.Find("barbg").transform.Find("barfill").GetComponent<SpriteRenderer>().enabled = v;
    }

    /// <summary>
    /// Used where the next tool is inactive until now. Activating it makes it visible and able to
    /// be touched.
    /// </summary>
    void ShowNexttool()
    {
        nexttool.SetActive(true);
    }
    /// <summary>
    /// Used where the next tool is already active but grayed and locked. The tool is unlocked by
    /// turning its collider and animator on and its tint back to white.
    /// </summary>
    void ShowNextTool2()
    {
        nexttool.GetComponent<BoxCollider2D>().enabled = true;
        nexttool.GetComponent<SpriteRenderer>().color = Color.white;
        nexttool.GetComponent<Animator>().enabled = true;
    }
}
