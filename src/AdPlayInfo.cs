/*
 * Holds one rewarded-ad request: the action to run after the reward, an order code, the reward
 * arguments, and whether watching finished.
 */
using System;
using UnityEngine;

public class AdPlayInfo
{
    public Action callBack; // 播放结束后回调
    public string orderID;
    public PlayRewardArgs args;

    public bool adWatchedComplete;

    public AdPlayInfo(Action callBack, string orderID, PlayRewardArgs args)
    {
        this.callBack = callBack;
        this.orderID = orderID;
        this.args = args;
        adWatchedComplete = false;
    }
}
