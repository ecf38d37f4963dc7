/*
 * Base for reward-ad players that form a fallback chain. PlayReward shows this player's ad type
 * when IsViable holds and the ad is ready. Otherwise it hands the call to the fallback, and only
 * at the end of the chain tries an A_Auto ad before reporting no fill. Subclasses set the ad type
 * and may change the viability, readiness and show steps.
 */
using EVVANOR;
using System;
using System.Diagnostics;
using UnityEngine;

public abstract class IRewardPlayer
{
    public IRewardPlayer _FallBack { get; private set; }

    protected abstract ADTYPE _Type { get; }

    public void AddFallBack(IRewardPlayer fallback)
    {
        // One fallback per player; a later call replaces it, and longer chains go through each
        // fallback's own fallback.
        _FallBack = fallback;
    }

    /// <summary>
    /// Calls are removed at compile time unless UNITY_EDITOR or Verbose is defined.
    /// </summary>
    [Conditional("UNITY_EDITOR"), Conditional("Verbose")]
    protected static void TestLog(string message, string title = "激励广告播放逻辑")
    {
    }


    public RewardPlayResult PlayReward(Action<bool> callback)
    {
        if (this.IsViable() && IsRewardReaded())
        {
            this.PlayRewardAds(callback);
            return RewardPlayResult.ViableAndSuc;
        }

        if (_FallBack != null)
        {
            // The fallback's result is returned as is, so the A_Auto try below runs only at the
            // end of the chain.
            return _FallBack.PlayReward(callback);
        }

        if (AdManager.Instance.IsRewardAdOk(ADTYPE.A_Auto))
        {
            AdManager.Instance.ShowRewardAd(callback, ADTYPE.A_Auto);
            return RewardPlayResult.FallbackSuc;
        }

        return RewardPlayResult.NofillAny;
    }

    /// <summary>
    /// 是否能够播放
    /// </summary>
    public virtual bool IsViable()
    {
        return true;
    }
    protected virtual bool IsRewardReaded()
    {
        return AdManager.Instance.IsRewardAdOk(this._Type);
    }

    protected virtual void PlayRewardAds(Action<bool> callback)
    {
        AdManager.Instance.ShowRewardAd(callback, this._Type);
    }
}
