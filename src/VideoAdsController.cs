/*
 * Static form of the rewarded-ad fallback, callable without a scene object. It tries Unity Ads,
 * then AppLovin, then Vungle, and hands a finished Unity Ads view to InAppsData.RewardedAdWatched.
 */
using Assets.Scripts.Shop.InAppShop;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class VideoAdsController
{
    public static void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
        else if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
        {
            Vungle.playAd(VungleScript.vunglePlacementID);
            VungleScript.rewardedAd = true;
            AppController.adShowing = true;
            // Unlike the copies in the two components, this Vungle path also sets Time.timeScale
            // to 0, freezing scaled time as well as muting audio.
            Time.timeScale = 0;
            AudioListener.volume = 0;
        }
    }

    /// <summary>
    /// Skipped and failed views only log, so no reward is granted for them.
    /// </summary>
    static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                {
                    InAppsData.RewardedAdWatched();
                    Debug.Log("The ad was successfully shown.");
                    break;
                }
            case ShowResult.Skipped:
                {
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                }
            case ShowResult.Failed:
                {
                    Debug.LogError("The ad failed to be shown.");
                    break;
                }
        }
    }
}
