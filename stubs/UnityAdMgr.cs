// Stand-in for the Unity Ads network SDK: after Create() its ads are ready while Fill is set; creating and showing log the call.
using System;
using UnityEngine;

public static class UnityAdMgr
{
    public static bool Fill = true;
    private static bool _Inited;

    public static void Create()
    {
        _Inited = true;
        Debug.Log("UnityAdMgr.Create");
    }

    public static bool IsInterstitialLoadReady()
    {
        return _Inited && Fill;
    }

    public static bool IsRewardAdLoadReady()
    {
        return _Inited && Fill;
    }

    public static void ShowInterstitialAd()
    {
        Debug.Log("UnityAdMgr.ShowInterstitialAd");
    }

    public static void ShowRewardAd(Action<bool> action)
    {
        Debug.Log("UnityAdMgr.ShowRewardAd");
        action(true);
    }
}
