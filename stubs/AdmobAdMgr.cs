// Stand-in for the AdMob ad network SDK: after Create() its ads are ready while Fill is set; creating and showing log the call.
using System;
using UnityEngine;

public static class AdmobAdMgr
{
    public static bool Fill = true;
    private static bool _Inited;

    public static void Create()
    {
        _Inited = true;
        Debug.Log("AdmobAdMgr.Create");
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

    public static void ShowBannerAd()
    {
        Debug.Log("AdmobAdMgr.ShowBannerAd");
    }

    public static void HideBannerAd()
    {
        Debug.Log("AdmobAdMgr.HideBannerAd");
    }

    public static void ShowCubeAd()
    {
        Debug.Log("AdmobAdMgr.ShowCubeAd");
    }

    public static void HideCubeAd()
    {
        Debug.Log("AdmobAdMgr.HideCubeAd");
    }

    public static void ShowIntertertalAd()
    {
        Debug.Log("AdmobAdMgr.ShowIntertertalAd");
    }

    public static void ShowRewardAd(Action<bool> action)
    {
        Debug.Log("AdmobAdMgr.ShowRewardAd");
        // Calls back at once with true, whereas an ad network calls back only after the ad ends,
        // and may report false.
        action(true);
    }
}
