using UnityEngine;


public class GlobalValues : MonoBehaviour                  
{
    public static bool isAmazon = false;                      // To Check whether the game is Amazon Version OR Not
    public static bool isAdsOn = true;                      // To Check whether the Ads are and will be show or not


    public static int RemoveAds                                // PlayerPref to Check Whether the Player is Premium User OR not
    {
        // With no saved key, the default is 1 when isAdsOn is false and 0 otherwise. The setter
        // saves immediately.
        get { return PlayerPrefs.GetInt("RemoveAds", (isAdsOn == false) ? 1 : 0); }
        set { PlayerPrefs.SetInt("RemoveAds", value); PlayerPrefs.Save(); }

    }
}
