// Stand-in for the GDT ad network SDK: after Create() its ads are ready while Fill is set; creating and showing log the call.
using System;
using UnityEngine;

public static class GDTAdsMgr
{
    public static bool Fill = true;
    private static bool _Inited;

    public static void Create()
    {
        _Inited = true;
        Debug.Log("GDTAdsMgr.Create");
    }

    public static bool IsBannerLoadReady()
    {
        // Readiness here depends only on Create and Fill, whereas an ad network reports ready once
        // it has loaded an ad.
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
        Debug.Log("GDTAdsMgr.ShowBannerAd");
    }

    public static void HideBannerAd()
    {
        Debug.Log("GDTAdsMgr.HideBannerAd");
    }

    public static void ShowCubeAd()
    {
        Debug.Log("GDTAdsMgr.ShowCubeAd");
    }

    public static void HideCubeAd()
    {
        Debug.Log("GDTAdsMgr.HideCubeAd");
    }

    public static void ShowIntertertalAd()
    {
        Debug.Log("GDTAdsMgr.ShowIntertertalAd");
    }

    public static void ShowExpressFeedAd()
    {
        Debug.Log("GDTAdsMgr.ShowExpressFeedAd");
    }

    public static void HideExpressFeedAd()
    {
        Debug.Log("GDTAdsMgr.HideExpressFeedAd");
    }

    public static void ShowRewardAd(Action<bool> action)
    {
        Debug.Log("GDTAdsMgr.ShowRewardAd");
        // Calls back at once with true, whereas an ad network calls back only after the player has
        // watched the ad, and may report false.
        action(true);
    }
}
