// Stand-in for the Tanv ad network SDK: after Init() its ads are ready while Fill is set; creating and showing log the call.
using System;
using UnityEngine;

public static class TanvADManager
{
    public static bool Fill = true;
    private static bool _Inited;

    public static void Init()
    {
        _Inited = true;
        Debug.Log("TanvADManager.Init");
    }

    public static bool IsInterAdOk()
    {
        return _Inited && Fill;
    }

    public static bool IsRewardAdOk()
    {
        return _Inited && Fill;
    }

    public static void ShowInterAd()
    {
        Debug.Log("TanvADManager.ShowInterAd");
    }

    public static void ShowRewardAd(Action<bool> action)
    {
        Debug.Log("TanvADManager.ShowRewardAd");
        action(true);
    }
}
