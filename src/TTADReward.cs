using EVVANOR;
using System;
using UnityEngine;

public class TTADReward : IRewardPlayer
{
    const int _Limit = 20;
    protected override ADTYPE _Type => ADTYPE.A_TTAd;

    public override bool IsViable()
    {
        // A play is allowed at counts 0 through 19, so 20 plays a day pass before the cap holds.
        return AdPlayManager.Instance._Datas._TTAdPlayTimes < _Limit;
    }

    protected override void PlayRewardAds(Action<bool> callback)
    {
        base.PlayRewardAds(callback);

        // The play is counted and saved right after showing, before any completion callback.
        AdPlayManager.Instance._Datas._TTAdPlayTimes++;
        LocalDataCtrl.Instance.SaveAdPlayDatas();

        Debug.Log($"TTAD {AdPlayManager.Instance._Datas._TTAdPlayTimes}");
    }
}
