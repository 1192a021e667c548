/*
 * Builds the store and social links: the rate link is the bundle identifier added to
 * GameHome.amazon when GlobalValues.isAmazon is set, or to the Play Store prefix otherwise, and
 * the share link is the same URL.
 */
using UnityEngine;

/// <summary>
/// Links shared by the home screen and the store.
/// </summary>
public class MostUsedMethod
{
    static MostUsedMethod instance;
    string playStore = "https://play.google.com/store/apps/details?id=";
    string likeUsLink = "https://www.facebook.com/YOUR_FACEBOOK_PAGE_ID";

    public static MostUsedMethod Instance
    {
        get
        {
            // Created on the first read of Instance and reused after that.
            if (instance == null)
            {
                instance = new MostUsedMethod();
            }
            return instance;
        }
    }

    public string getRateUsLink()
    {
        if (GlobalValues.isAmazon)
        {
            return GameHome.amazon + Application.bundleIdentifier;
        }
        return playStore + Application.bundleIdentifier;
    }

    public string getshareUsLink()
    {
        return getRateUsLink();
    }

    public string getlikeUsLink()
    {
        return likeUsLink;
    }
}
