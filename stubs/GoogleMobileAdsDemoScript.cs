// Stand-in for the ad SDK (not its code): a banner, interstitials and a rewarded video, printed.
using System;
using UnityEngine;

public static class GoogleMobileAdsDemoScript
{
    /// <summary>Raised when a rewarded video ends: true when it was watched.</summary>
    public static event Action<bool> VideoDone;
    /// <summary>Whether a rewarded video is loaded; there is always one unless a test says not.</summary>
    public static bool rewardedVideoLoaded = true;
    /// <summary>A loaded video can still fail to show; only a test sets this.</summary>
    public static bool rewardedVideoFailsToShow;

    public static void ShowBanner(string adUnitId) { Debug.Log("Ad: banner shown"); }
    public static void HideBanner() { Debug.Log("Ad: banner hidden"); }
    public static void ShowInterstitial(string adUnitId) { Debug.Log("Ad: interstitial shown"); }

    public static bool ShowRewardedVideo(string adUnitId)
    {
        if (!rewardedVideoLoaded || rewardedVideoFailsToShow) return false;
        Debug.Log("Ad: rewarded video shown");
        if (VideoDone != null) VideoDone(true);
        return true;
    }
}
