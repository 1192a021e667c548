/*
 * Backs the store screen buttons. Purchases go through Billing: the remove-ads product stores the
 * no-ads preference, and each hint pack grants its count through CoinsManager. Restore asks about
 * ownership instead of buying. The rewarded-video path uses watchVideoEnable so that only one
 * request runs at a time. The flag is cleared before Ads_Script is asked and set again by each
 * failure branch and by DoneWatchingVideo. StoreCanvas is static and set by
 * StringComparison.Start, so HideStorePannel needs a level scene to have assigned it first.
 */
using UnityEngine;


public class StoreButtonsClick : MonoBehaviour
{

    public GameObject removeadspannel;

    /// <summary>
    /// Null until StringComparison.Start assigns it in a level scene.
    /// </summary>
    public static GameObject StoreCanvas;

    private bool watchVideoEnable = true;
    // Use this for initialization
    void Start()
    {
 

    }

    public void ShowAdsPannel()
    {
        if (removeadspannel.activeInHierarchy == false)
            removeadspannel.SetActive(true);
    }

    public void HideAdsPannel()
    {
        if (removeadspannel.activeInHierarchy != false)
            removeadspannel.SetActive(false);
    }

    public void HideStorePannel()
    {
        StoreCanvas.SetActive(false);

        // In the scene named GameScene, the on-screen hint counter is refreshed, since hints may
        // have been bought while the store was open.
        if (Application.loadedLevelName == "GameScene")
        {
            UnityEngine.UI.Text hints = GameObject.Find("HintsRemaining").GetComponent<UnityEngine.UI.Text>();
            if (hints != null)
            {
                hints.text = CoinsManager.This.TotalHintRemain + "";
            }
        }
    }

    public void RemoveAds_Click()
    {
        // The bool from Billing.Purchase decides the outcome; only true stores the no-ads flag as
        // 1 through StringValues.
        if (Billing.Purchase("remove_ads"))
        {
            StringValues.setNoAdPrefs(1);
            AndroidMessage.Create("Congrats!", "Ads have been removed");
        }
        else
        {
            AndroidMessage.Create("Sorry!", "the purchase was not completed");
        }
    }

    public void Restore_Transactions_Click()
    {
        // Restore checks IsOwned for the same product id and, when it is owned, stores the same
        // flag a purchase would.
        if (Billing.IsOwned("remove_ads"))
        {
            StringValues.setNoAdPrefs(1);
            AndroidMessage.Create("Congrats!", "Your purchases have been restored");
        }
        else
        {
            AndroidMessage.Create("Sorry!", "no purchase to restore");
        }
    }

    /// <summary>
    /// Each wrapper pairs a product id with the number of hints granted; for example, hints_25 adds
    /// 25 through AddCoins.
    /// </summary>
    public void Hints_10_Pack_Click()
    {
        BuyHints("hints_10", 10);
    }

    public void Hints_25_Pack_Click()
    {
        BuyHints("hints_25", 25);
    }

    public void Hints_45_Pack_Click()
    {
        BuyHints("hints_45", 45);
    }

    /// <summary>
    /// Only a paid answer from the store grants the hints.
    /// </summary>
    void BuyHints(string productId, int hints)
    {
        if (Billing.Purchase(productId))
        {
            CoinsManager.This.AddCoins(hints);
            AndroidMessage.Create("Congrats!", "You have been rewarded with " + hints + " hints");
        }
        else
        {
            AndroidMessage.Create("Sorry!", "the purchase was not completed");
        }
    }




    public void WatchVideo()
    {
        // Ignores repeated taps while a video request is still pending.
        if (watchVideoEnable)
        {
            watchVideoEnable = false;
            Debug.Log("Watch Video Now");
            watch();
        }
    }

    public void watch()
    {
        // Availability is checked before showing, so an unavailable ad never subscribes the
        // handler.
        if (Ads_Script.current.canShowRewardedVideoAd())
        {
            // Subscribes just before showing; DoneWatchingVideo, or a failure to show, unsubscribes,
            // so a reward is given once per video.
            GoogleMobileAdsDemoScript.VideoDone += DoneWatchingVideo;
            bool result = Ads_Script.current.ShowRewardedVideoAd();
            if (result == false)
            {
                // If the show call fails, the subscription is undone and the guard re-armed, so
                // the next tap can try again.
                GoogleMobileAdsDemoScript.VideoDone -= DoneWatchingVideo;
                watchVideoEnable = true;
                AndroidMessage.Create("Sorry!", "cannot show advertisement at this time");
                Debug.Log("Sorry! cannot show advertisement at this time");
            }
        }
        else
        {
            watchVideoEnable = true;
            AndroidMessage.Create("Sorry!", "no advertisement available at this time");
            Debug.Log("Sorry! no advertisement available at this time");
        }
    }

    public void DoneWatchingVideo(bool status)
    {
        // A false status still shows a message, granting 0 hints; only true adds
        // CoinsManager.coinsPerVideo.
        if (status)
        {
            CoinsManager.This.AddCoins(CoinsManager.coinsPerVideo);
            AndroidMessage.Create("Congrats!", "You have been rewarded with " + CoinsManager.coinsPerVideo + " hints");
        }
        else
        {
            AndroidMessage.Create("Message!", "You have been rewarded with " +0 + " hints");
            
        }

        // Re-arming here lets the player request another video only after this one has reported.
        watchVideoEnable = true;
        GoogleMobileAdsDemoScript.VideoDone -= DoneWatchingVideo;
    }


    
}
