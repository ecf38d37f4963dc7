// Stand-in for the Vungle ad network SDK: after Create() its ads are ready while Fill is set; creating and showing log the call.
using System;
using UnityEngine;

public static class VungleAdMgr
{
    public static bool Fill = true;
    private static bool _Inited;

    public static void Create()
    {
        _Inited = true;
        Debug.Log("VungleAdMgr.Create");
    }

    public static bool IsInterAdOk()
    {
        return _Inited && Fill;
    }

    public static bool IsRewardAdOk()
    {
        return _Inited && Fill;
    }

    public static void ShowIntertertalAd()
    {
        Debug.Log("VungleAdMgr.ShowIntertertalAd");
    }

    public static void ShowRewardAd(Action<bool> action)
    {
        Debug.Log("VungleAdMgr.ShowRewardAd");
        action(true);
    }
}
