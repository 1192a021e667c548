/*
 * Each frame sets the Animator's State parameter to 1 while the ad banner is visible and to 0
 * otherwise; it does nothing while no Ads_Script instance exists.
 */
using UnityEngine;

public class UIArrangeByAds : MonoBehaviour
{
    public Animator anim;

    void Update()
    {
        if (Ads_Script.current != null)
        {
            if (Ads_Script.current.isBannerVisible)
            {
                anim.SetInteger("State", 1);
            }
            else
            {
                anim.SetInteger("State", 0);
            }
        }
    }
}
