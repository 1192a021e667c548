using UnityEngine;

/// <summary>
/// Ads manager on the ads prefab that GameHome instantiates once per app run; it survives scene
/// loads and hands every call on to the ad SDK. No banner and no interstitial once RemoveAds is 1.
/// </summary>
public class Ads_Script : MonoBehaviour
{
    public static Ads_Script current;
    public bool isBannerVisible = false;

    void Awake()
    {
        current = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Follows RemoveAds every frame, so a purchase takes the banner down at once.
    /// </summary>
    void Update()
    {
        bool showBanner = GlobalValues.RemoveAds != 1;
        if (showBanner && !isBannerVisible)
        {
            GoogleMobileAdsDemoScript.ShowBanner(StringValues.AndroidBannerId);
        }
        else if (!showBanner && isBannerVisible)
        {
            GoogleMobileAdsDemoScript.HideBanner();
        }
        isBannerVisible = showBanner;
    }

    public void ShowFullScreenAd()
    {
        if (GlobalValues.RemoveAds != 1)
        {
            GoogleMobileAdsDemoScript.ShowInterstitial(StringValues.AndroidInterId);
        }
    }

    public bool canShowRewardedVideoAd()
    {
        return GoogleMobileAdsDemoScript.rewardedVideoLoaded;
    }

    public bool ShowRewardedVideoAd()
    {
        return GoogleMobileAdsDemoScript.ShowRewardedVideo(StringValues.AndroidVideoId);
    }
}
