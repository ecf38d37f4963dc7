/*
 * Entry point for playing a rewarded ad: it holds the main reward player, a DefaultAD, passes each
 * callback to it and returns its result.
 */
using EVVANOR;
using System;
using System.Diagnostics;
using UnityEngine;

public class RewardCtrl
{
    public IRewardPlayer _MainPlayer;

    public RewardCtrl()
    {
        Init();
    }
    public void Init()
    {
        _MainPlayer = new DefaultAD();
    }

    public RewardPlayResult PlayReward(Action<bool> callback)
    {
        // Throws if _MainPlayer has been set to null from outside, as the field is public.
        if (_MainPlayer == null)
        {
            throw new Exception("MainPlayer空指针");
        }
        return _MainPlayer.PlayReward(callback);
    }
    [Conditional("UNITY_EDITOR"), Conditional("Verbose")]
    private static void TestLog(string message, string title = nameof(RewardCtrl))
    {
    }
}
