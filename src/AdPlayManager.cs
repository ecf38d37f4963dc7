/*
 * Gates ad display and turns a finished rewarded ad into a reward. AdPlayDatas keeps the daily
 * count of TT ad plays and its reset stamp, stored through LocalDataCtrl. AdPlayManager.Init
 * resets that count on a new day, builds the RewardCtrl and fetches a remote setting for
 * AdRandomCtr. PlayReward records one pending AdPlayInfo and asks RewardCtrl to show an ad; the
 * platform callback then marks it complete, broadcasts PlayRewardSuc, runs the caller's action and
 * clears the request. Banner and feed calls go straight to the ad manager, and feed calls are
 * skipped while IsExpressFeedFree is set.
 */
using EVVANOR;
using System;
using UnityEngine;
[Serializable]
public class AdPlayDatas : ILocalData, ISerializationCallbackReceiver
{
    /// <summary>
    /// A tick stamp from TimeHelp for the last reset; CheckPassDay compares its day with today's.
    /// </summary>
    public int _LastInitStamp; // 上一次时间戳
    /// <summary>
    /// TTADReward allows a play while this is below its limit and adds one after each play.
    /// </summary>
    public int _TTAdPlayTimes; // 当日TT广告播放次数

    public void OnReset()
    {
        ResetValues();
    }

    /// <summary>
    /// Both the reset hook and a detected new day clear the count and restamp it with the current
    /// time.
    /// </summary>
    private void ResetValues()
    {
        Debug.Log($"TTAD, 重置次数");
        _TTAdPlayTimes = 0;
        _LastInitStamp = TimeHelp.NowTimeStampTicks;
    }

    public void CheckPassDay()
    {
        var lastDay = TimeHelp.GetStampDay(_LastInitStamp);
        int nowDay = TimeHelp.GetStampDay(TimeHelp.NowTimeStampTicks);
        Debug.Log($"ad pass day, 本次={nowDay} 上一次={lastDay}");
        // Resets only when today's day number is greater, e.g. last reset on day 100 and now day
        // 101; a clock set back to an earlier day leaves the count as it is.
        if (nowDay > lastDay)
        {
            ResetValues();
        }
    }

    public void OnAfterDeserialize()
    {

    }

    public void OnBeforeSerialize()
    {
        
    }
}
public class AdPlayManager : Singleton<AdPlayManager>
{
    /// <summary>
    /// When true, ShowExpressFeedAd and HideExpressFeedAd return without calling the ad manager;
    /// banners and rewarded ads are not affected.
    /// </summary>
    public static bool IsExpressFeedFree = false;//是否免广告（自己人不播视频）
    private bool _Inited = false;
    private AdPlayInfo _CurrentRewardInfo;

    private RewardCtrl _RewardCtrl;

    /// <summary>
    /// An ad counts as playing while a request is held. The request is cleared after the reward is
    /// handed out, or at once when no network can show.
    /// </summary>
    public bool IsPlayingAD
    {
        get { return this._CurrentRewardInfo != null; }
    }

    public AdPlayDatas _Datas => Singleton<LocalDataCtrl>.Instance._AdPlayDatas;

    public void Init()
    {
        // Repeated calls return at once, so the day check, the RewardCtrl and the settings request
        // happen once; PlayReward needs this to have run, as _RewardCtrl is null before it.
        if (_Inited)
        {
            return;
        }
        _Inited = true;

        // The daily TT play count starts again when the last reset was on an earlier day.
        _Datas.CheckPassDay();
        _RewardCtrl = new RewardCtrl();

        string urlConfig = "https://www.norvario.example/api/get_sdk_setting_arod.php";
        EVVANOR.HttpRequest.Instance.Request(urlConfig, (isSuc, request) =>
        {
            // On failure the response is ignored and no retry is made here.
            if (isSuc)
            {
                AdRandomCtr.InitRandomConfig(request.text);
            }
        });
    }
   
    #region 横幅
    public void ShowBannerAd()
    {
        EVVANOR.AdManager.Instance.ShowBannerAd();
    }

    public void HideBannerAd()
    {
        EVVANOR.AdManager.Instance.HideBannerAd();
    }
    #endregion


    #region 信息流全屏广告

    /// <summary>
    /// 显示信息流全屏广告
    /// </summary>
    public void ShowExpressFeedAd()
    {
        if (IsExpressFeedFree)
        {
            return;
        }
        EVVANOR.AdManager.Instance.ShowExpressFeedAd();
    }

    /// <summary>
    /// 隐藏信息流全屏广告
    /// </summary>
    public void HideExpressFeedAd()
    {
        if (IsExpressFeedFree)
        {
            return;
        }
        EVVANOR.AdManager.Instance.HideExpressFeedAd();
    }
    #endregion
    #region 激励视频广告
    /// <summary>
    /// The body is empty, so TestLog messages in this class produce no output; TestLogError writes
    /// to the Unity log.
    /// </summary>
    public static void TestLog(string message, string title = "Reward")
    {
    }
    public static void TestLogError(string message, string title = "Reward")
    {
        Debug.Log($"{title}Error : {message}");
    }

    private Action<bool> PlatformCallBack()
    {
        return (flag) =>
        {
            // The flag from the platform is not read: any callback while a request with args is
            // held counts as a completed watch.
            if (_CurrentRewardInfo == null || _CurrentRewardInfo.args == null)
            {
                return;
            }
            TestLog($"广告收到回调 【{_CurrentRewardInfo.args.GetValueFormatLanguage(MultiLanguageType.Chinese)}】");
            SetRewardComplete();
        };
    }

    public void PlayReward(Action callBack, PlayRewardArgs args)
    {
        // The request is recorded before the ad shows, so PlatformCallBack finds it. When no
        // network can show, it is dropped and the no-fill is broadcast.
        _CurrentRewardInfo = new AdPlayInfo(callBack, null, args);
        if (_RewardCtrl.PlayReward(PlatformCallBack()) == RewardPlayResult.NofillAny)
        {
            _CurrentRewardInfo = null;
            EventCentre.Broadcast(GameEventType.RewardNotFill, args);
        }
    }


    /// <summary>
    /// Marks the held request as watched before GetRewardBonusFromInfo, which hands out the reward
    /// only for a watched request.
    /// </summary>
    private void SetRewardComplete()
    {
        if (_CurrentRewardInfo == null)
            return;

        TestLog($"SetRewardComplete");

        _CurrentRewardInfo.adWatchedComplete = true;

        GetRewardBonusFromInfo();
    }

    private void GetRewardBonusFromInfo()
    {
        TestLog($"GetRewardBonusFromInfo");
        if (_CurrentRewardInfo == null)
        {
            return;
        }

        if (!_CurrentRewardInfo.adWatchedComplete)
        {
            return;
        }

        TestLog($"获得Reward奖励 , Name:{_CurrentRewardInfo.args.GetValueFormatLanguage(MultiLanguageType.Chinese)}");

        var rewardArgs = _CurrentRewardInfo.args;
        var orderCode = _CurrentRewardInfo.orderID;
        var callback = _CurrentRewardInfo.callBack;
        if (rewardArgs != null)
        {
            TestLog($"播放广告-事件-广告播放成功");
            // PlayReward stores a null orderID, so for its requests ChargeSuccess is skipped and
            // only the success event fires.
            if (!string.IsNullOrEmpty(orderCode))
            {
                GA_Helper.ChargeSuccess(orderCode, _CurrentRewardInfo.args);
            }
            EventCentre.Broadcast(GameEventType.PlayRewardSuc, rewardArgs);
        }

        // The caller's action runs after the success broadcast and before the request is cleared,
        // so IsPlayingAD is still true inside it.
        if (callback != null)
        {
            TestLog($"=====执行回调方法=====");
            callback.Invoke();
        }

        // Clearing ends IsPlayingAD and makes later platform callbacks return early, so one
        // request pays out once.
        _CurrentRewardInfo = null;
    }

    #endregion
}
