// Stand-in for the TT ad network SDK: after Create() its ads are ready while Fill is set; creating and showing log the call.
using System;
using UnityEngine;

public static class TTAdsMgr
{
    public static bool Fill = true;
    private static bool _Inited;

    public static void Create()
    {
        _Inited = true;
        Debug.Log("TTAdsMgr.Create");
    }

    public static bool IsBannerLoadReady()
    {
        // Readiness here depends only on Create and Fill, whereas an ad network reports ready only
        // once it has loaded an ad.
        return _Inited && Fill;
    }

    public static bool IsCubeAdLoadReady()
    {
        return _Inited && Fill;
    }

    public static bool IsInterstitialLoadReady()
    {
        return _Inited && Fill;
    }

    public static bool IsFullScreenVideoAdReady()
    {
        return _Inited && Fill;
    }

    public static bool IsRewardAdLoadReady()
    {
        return _Inited && Fill;
    }

    public static bool IsExpressFeedReady()
    {
        return _Inited && Fill;
    }

    public static void ShowBannerAd()
    {
        Debug.Log("TTAdsMgr.ShowBannerAd");
    }

    public static void HideBannerAd()
    {
        Debug.Log("TTAdsMgr.HideBannerAd");
    }

    public static void ShowCubeAd()
    {
        Debug.Log("TTAdsMgr.ShowCubeAd");
    }

    public static void HideCubeAd()
    {
        Debug.Log("TTAdsMgr.HideCubeAd");
    }

    public static void ShowIntertertalAd()
    {
        Debug.Log("TTAdsMgr.ShowIntertertalAd");
    }

    public static void ShowFullScreenVideoAd()
    {
        Debug.Log("TTAdsMgr.ShowFullScreenVideoAd");
    }

    public static void ShowExpressFeedAd()
    {
        Debug.Log("TTAdsMgr.ShowExpressFeedAd");
    }

    public static void HideExpressFeedAd()
    {
        Debug.Log("TTAdsMgr.HideExpressFeedAd");
    }

    public static void ShowRewardAd(Action<bool> action)
    {
        Debug.Log("TTAdsMgr.ShowRewardAd");
        // Calls back at once with true, whereas an ad network calls back only after the player has
        // watched the ad, and may report false.
        action(true);
    }
}
