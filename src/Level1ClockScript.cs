/*
 * class only designed for Story1 Level
 */

using cocos2d;
using UnityEngine;

/// <summary>
/// Shared by the clock body and its needle, and each method checks the object's name so only the
/// matching object acts. The needle sweeps and then tells its parent clock, and the clock shakes.
/// The clock then either finishes the bandage step or hides and hands off to the scene's next
/// object.
/// </summary>
public class Level1ClockScript : ActionManager
{
    public GameObject bandigetrayObject;
    public GameObject bandige_Object_toHide;
    public GameObject StarParticle;
    public GameObject FaceExpressionObject;
    public GameObject niddleObject;
    public GameObject bandich;

    /// <summary>
    /// Static so needle cycles add up across objects. It is reset when it reaches 3 and whenever
    /// either object is destroyed in Level1 or Level4.
    /// </summary>
    public static int bandichcount = 0;

    void Start()
    {
        RoatateClockNiddle();
    }

    //Niddle rotate
    void RoatateClockNiddle()
    {
        if (gameObject.name.Equals("level 1_clock_niddle"))
        {
            transform.localRotation = Quaternion.identity;
            // Clears earlier actions and pending Invokes so a restart runs one sweep: to -179
            // degrees in 3 s and back to 5 in 3 s, with the handoff at 6.1 s, just after the 6 s
            // sweep ends.
            ClearAllActions();
            AddAction(new Sequence(new RotateTo(new Vector3(0, 0, -179), 3),
                                   new RotateTo(new Vector3(0, 0, 5), 3)));
            CancelInvoke();
            
            GetComponent<AudioSource>().Play();
            Invoke("HideClockandMoveTrayIn", 6.1f);
            
        }

    }

    void HideClockandMoveTrayIn()
    {
        Debug.Log("HideClockandMoveTrayIn    **************************************");
        if (gameObject.name.Equals("level 1_clock_niddle"))
        {
            GetComponent<AudioSource>().Stop();
            transform.localRotation = Quaternion.identity;
            if (Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Level4")
            {
                // Counts a cycle only in Level1 and Level4. Elsewhere the count stays as it is.
                bandichcount++;
            }
            // The parent must be the "level 1_clock" object for RoatateClock to act.
            transform.parent.gameObject.SendMessage("RoatateClock");
        }
    }

    //clock rotate
    void RoatateClock()
    {
        if (gameObject.name.Equals("level 1_clock"))
        {
            GetComponent<AudioSource>().Play();
            // Shakes ±8 degrees twelve times at 0.03 s each, then returns to 0, about 0.39 s in
            // all.
            AddAction(new Sequence(new RotateTo(new Vector3(0, 0, 8), 0.03f),
                                new RotateTo(new Vector3(0, 0, -8), 0.03f),
                                new RotateTo(new Vector3(0, 0, 8), 0.03f),
                                new RotateTo(new Vector3(0, 0, -8), 0.03f),
                                new RotateTo(new Vector3(0, 0, 8), 0.03f),
                                new RotateTo(new Vector3(0, 0, -8), 0.03f),
                                new RotateTo(new Vector3(0, 0, 8), 0.03f),
                                new RotateTo(new Vector3(0, 0, -8), 0.03f),
                                new RotateTo(new Vector3(0, 0, 8), 0.03f),
                                new RotateTo(new Vector3(0, 0, -8), 0.03f),
                                new RotateTo(new Vector3(0, 0, 8), 0.03f),
                                new RotateTo(new Vector3(0, 0, -8), 0.03f),
                                new RotateTo(Vector3.zero, 0.03f)));
            // On the third counted cycle the face turns happy, the clock is removed after 1 s and
            // the bandage goes. Before that, the clock hides after 1 s.
            if (bandichcount >= 3)
            {
                bandichcount = 0;
                FaceExpressionObject.GetComponent<CharacterExpressions>().ChangeExpression(CharacterExpressions.EXPRESSION.HAPPY, false);
                Destroy(gameObject, 1);
                DestroyBandigeSelected();
            }
            else
            {

                Invoke("hideClock", 1);
            }
            
        }
    }

    void hideClock()
    {
        if (gameObject.name.Equals("level 1_clock"))
        {
            gameObject.SetActive(false);
            DestroyBandigeSelected();
            if (Application.loadedLevelName == "Level1" || Application.loadedLevelName=="Level4")
                bandigetrayObject.SendMessage("TrayMovesIn");
            if (Application.loadedLevelName == "toyminigambackscene")
            {
                bandich.SetActive(true);
                
                
                bandich.SendMessage("Level7TouchEnded");
            }
            if (Application.loadedLevelName == "Level8backscene")
            {
                // In Level8backscene the happy face and a 3 s delay come first only when Level8's
                // own count has reached 3. Otherwise the finish is shown at once.
                if (Level8.bandichcount >= 3)
                {
                    FaceExpressionObject.SendMessage("showhappyExpresssion");

                    Invoke("ShowLevelComplete", 3f);
                }
                else
                {
                    ShowLevelComplete();
                }
            }
        }
    }

    void ShowLevelComplete()
    {
        
        
        bandich.SetActive(true);
        bandich.SendMessage("Level8TouchEnded");
    }

    void DestroyBandigeSelected()
    {
        // The chosen bandage is removed with a star burst that lasts 2 s.
        Destroy(Instantiate(StarParticle, bandige_Object_toHide.transform.position, Quaternion.identity), 2);
        Destroy(bandige_Object_toHide);

    }
    void OnDestroy()
    {
        // Destroying either object in these scenes resets the count, so a reload starts from zero.
        // Removing the clock also shows the needle again and starts its Animator when it has one.
        if (Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Level4")
        {
            bandichcount = 0;
            if (gameObject.name.Equals("level 1_clock"))
            {
                niddleObject.SetActive(true);
                if (niddleObject.GetComponent<Animator>() != null)
                {
                    niddleObject.GetComponent<Animator>().enabled = true;
                }
            }
        }
    }
}
