/*
 * Main-menu buttons, told apart by the GameObject's exact name in OnMouseDown. Each crossprombtn1
 * to crossprombtn5 plays a click sound, sends its own screen name through FlurryAnalyticsManager
 * and opens a store page URL. play-button logs its screen name and calls MapLevel, which resets
 * AddMap.count, locks the button and fades to the Map scene.
 */
using UnityEngine;

public class Play : MonoBehaviour
{
    public void MapLevel()
    {
        AddMap.count = 0;
        // Turning off the collider stops further clicks on this button while the fade runs.
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<AudioSource>().Play();
        // Asks AutoFade to load the Map scene, passing 0.7, 0.5 and black.
        AutoFade.LoadLevel(("Map"), 0.7f, 0.5f, Color.black);
    }

    void OnMouseDown()
    {
        // Names are compared exactly, so a renamed button in the scene matches none of these
        // branches and does nothing.
        if (gameObject.name.Equals("crossprombtn1"))
        {
            GetComponent<AudioSource>().Play();
            FlurryAnalyticsManager.getInstance().SendScreeninfo("CrossProm_MM_SweetBabyDayCare");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sweet.baby.daycare.story");
        }
        if (gameObject.name.Equals("crossprombtn2"))
        {
            GetComponent<AudioSource>().Play();
            FlurryAnalyticsManager.getInstance().SendScreeninfo("CrossProm_MM_JungleSalon");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.baby.animal.spa.salon.jungle.free");
        }
        if (gameObject.name.Equals("crossprombtn3"))
        {
            GetComponent<AudioSource>().Play();
            FlurryAnalyticsManager.getInstance().SendScreeninfo("CrossProm_MM_PetWash");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petwashandplay");
        }
        if (gameObject.name.Equals("crossprombtn4"))
        {
            GetComponent<AudioSource>().Play();
            FlurryAnalyticsManager.getInstance().SendScreeninfo("CrossProm_MM_ColoringPages");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.coloring.pages.book.kids.game");
        }
        if (gameObject.name.Equals("crossprombtn5"))
        {
            GetComponent<AudioSource>().Play();
            FlurryAnalyticsManager.getInstance().SendScreeninfo("CrossProm_MM_NailArt");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.Company.NailArt");
        }

        if (gameObject.name.Equals("play-button"))
        {
            FlurryAnalyticsManager.getInstance().SendScreeninfo("MM_Play_btn");
            MapLevel();
            // Shrinks the button to 0.8 on x and y after the load is requested; z scale becomes 0
            // because a Vector2 is assigned.
            transform.localScale = new Vector2(0.8f, 0.8f);
        }
    }

}
