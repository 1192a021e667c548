/*
 * Runs the store and ad flows from the home scene, starting from 5 coins. Static switches on
 * GoogleMobileAdsDemoScript and Billing choose whether videos load and show and whether purchases
 * are paid. Each test then checks coin totals, printed messages, the RemoveAds flag and the ad
 * panels.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 11 and 12: the store and the ads.</summary>
public class StoreTests : GameTest
{
    [Fact]
    public void VideoAndSocialRewardsArePaidOnce()
    {
        Program.Start();
        Click("StoreClick");
        Click("WatchVideo");
        // Each video shown pays coinsPerVideo. When no video is loaded, or the video fails to
        // show, a message is printed and nothing is paid.
        Assert.Equal(5 + CoinsManager.coinsPerVideo, CoinsManager.This.GetCoins());
        GoogleMobileAdsDemoScript.rewardedVideoLoaded = false;
        Click("WatchVideo");
        Assert.True(Printed("Message: Sorry! no advertisement available at this time"));
        GoogleMobileAdsDemoScript.rewardedVideoLoaded = true;
        GoogleMobileAdsDemoScript.rewardedVideoFailsToShow = true;
        Click("WatchVideo");
        Assert.True(Printed("Message: Sorry! cannot show advertisement at this time"));
        GoogleMobileAdsDemoScript.rewardedVideoFailsToShow = false;
        Click("WatchVideo");
        Assert.Equal(5 + 2 * CoinsManager.coinsPerVideo, CoinsManager.This.GetCoins());
        int coins = CoinsManager.This.GetCoins();

        // A share pays nothing until the app reports returning from pause. After that, four
        // rewards are each clicked twice, yet the total rises by only three rateforSocial.
        Click("Share");
        Assert.Equal(coins, CoinsManager.This.GetCoins());
        Engine.Broadcast("OnApplicationPause", false);
        foreach (string reward in new[] { "Share", "TwitterShare", "StoreRateUs", "FBShareApplication" })
        {
            Click(reward);
            Click(reward);
        }
        Assert.Equal(coins + 3 * CoinsManager.rateforSocial, CoinsManager.This.GetCoins());
        Assert.True(Printed("Share: I have got "));
        Click("CloseStore");
        // Closing the store shows the new coin total on the hint counter.
        Assert.Equal(coins + 3 * CoinsManager.rateforSocial + "", Text("TotalHintRemain"));
    }

    [Fact]
    public void PurchasesGrantOnlyWhenPaid()
    {
        Program.Start();
        Click("StoreClick");
        // Until AnswerPaidForTest(true), purchases and restores each print a message and grant no
        // coins and no ad removal.
        Click("Hints_10_Pack");
        Click("ShowAdsPannel");
        Click("RemoveAds");
        Click("Restore");
        Assert.Equal(5, CoinsManager.This.GetCoins());
        Assert.Equal(0, GlobalValues.RemoveAds);
        Assert.True(Printed("Message: Sorry! the purchase was not completed"));
        Assert.True(Printed("Message: Sorry! no purchase to restore"));

        Billing.AnswerPaidForTest(true);
        // Hints_25_Pack adds 25 coins: 5 + 25 = 30.
        Click("Hints_25_Pack");
        Assert.Equal(30, CoinsManager.This.GetCoins());
        Click("RemoveAds");
        Assert.Equal(1, GlobalValues.RemoveAds);
        // After the saved no-ads flag is cleared, Restore sets RemoveAds back to 1.
        StringValues.setNoAdPrefs(0);
        Click("Restore");
        Assert.Equal(1, GlobalValues.RemoveAds);
        Click("HideAdsPannel");
        Assert.Null(Find("RemoveAdsPanel"));
    }

    [Fact]
    public void RemovedAdsTakeTheBannerAndInterstitialsAway()
    {
        Program.Start();
        Click("PlayGame");
        // With ads on, the banner shows, the ads panel animator is in state 1, and opening then
        // leaving a level list shows an interstitial.
        Assert.True(Ads_Script.current.isBannerVisible);
        Assert.Equal(1, Find("AdsPanel").GetComponent<Animator>().GetInteger("State"));
        Click("1");
        Click("1");
        Click("GoBack");
        Assert.True(Printed("Ad: interstitial shown"));

        // Setting the no-ads flag and running one second hides the banner and sets state 0.
        // Clearing Output first means the last check sees only interstitials from after the
        // change.
        StringValues.setNoAdPrefs(1);
        Engine.Output.Clear();
        Engine.Run(1);
        Assert.True(Printed("Ad: banner hidden"));
        Assert.Equal(0, Find("AdsPanel").GetComponent<Animator>().GetInteger("State"));
        Click("1");
        Click("GoBack");
        Assert.False(Printed("interstitial"));
    }
}
