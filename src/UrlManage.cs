/*
 * Button handlers that open store and social pages in the browser and show the Chartboost
 * more-apps screen at the main-menu location. OnMouseDown plays this object's AudioSource and then
 * picks a handler by the GameObject's name.
 */
using UnityEngine;
using ChartboostSDK;

public class UrlManage : MonoBehaviour
{
    public void LikeUs()
    {
        Application.OpenURL
            ("https://www.facebook.com/examplestudio");
    }

    public void DogButton()
    {
        Application
            .OpenURL("https://itunes.apple.com/us/app/example-app/id000000000?mt=8");
    }

    public void RateUs()
    {
        Application.OpenURL
            ("https://play.google.com/store/apps/details?id=com.Company.KidsDocter");
    }

    public void MoreGames()
    {
        if (Chartboost.hasMoreApps(CBLocation.MainMenu))
        {
            Chartboost.showMoreApps(CBLocation.MainMenu);
        }
        else
        {
            
            // With nothing cached yet, it starts a cache and calls itself again after one second,
            // repeating each second until hasMoreApps reports true.
            Chartboost.cacheMoreApps(CBLocation.MainMenu);
            Invoke("MoreGames", 1f);

        }
    }

    void OnMouseDown()
    {
        GetComponent<AudioSource>().Play();
        // Names must match exactly, including the space in "rate us"; any other name only plays
        // the sound.
        if (gameObject.name == "moregames")
        {
            MoreGames();
        }
        if (gameObject.name == "rate us")
        {
            FlurryAnalyticsManager.getInstance().SendScreeninfo("MM_RateUs_Btn");
            RateUs();
        }
    }
}
