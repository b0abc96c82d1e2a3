// Stand-in for the ad plug-in's AndroidAdMobBannerInterstitial script: no ads are shown here, the
// call is only logged.
using UnityEngine;

public class AndroidAdMobBannerInterstitial : MonoBehaviour
{
    public void ShowBanner()
    {
        Debug.Log("Interstitial ad shown");
    }
}
