/*
 * Shared enums and interfaces used across the game. Operand and operator kinds carry fixed numeric
 * codes. The interfaces cover awards, sub pages, ads, timed values, reset and daily hooks,
 * coroutine scheduling, hints, score simulation, language data, recycled list renderers and
 * function locks. Nothing here holds state or behaviour; implementers supply it.
 */
using System;
using System.Collections;

/// <summary>
/// Operand kinds start at 1, so a default OperandType (0) matches no member.
/// </summary>
public enum OperandType
{
    FUNC = 1,
    DATE = 2,
    NUMBER = 3,
    BOOLEAN = 4,
    STRING = 5
}

/// <summary>
/// Codes sit in bands of ten: 10–11, 20–24, 30, 40–42, 50–51, 60–63, 70–71, 80–81 and 90. ERR is
/// 256, just past the byte range, so the underlying type must stay wider than byte.
/// </summary>
public enum OperatorType
{
    LB = 10,
    RB = 11,
    NOT = 20,
    PS = 21,
    NS = 22,
    TAN = 23,
    ATAN = 24,
    Ex = 30,
    MUL = 40,
    DIV = 41,
    MOD = 42,
    ADD = 50,
    SUB = 51,
    LT = 60,
    LE = 61,
    GT = 62,
    GE = 63,
    ET = 70,
    UT = 71,
    AND = 80,
    OR = 81,
    CA = 90,
    END = 255,
    ERR = 256
}


public interface IAwardConfig
{
    string GetAwardType();
    string GetAwardValue();
}

public interface ISubPage
{
    void Open();
    void Close();
}

public interface IAdInterface
{
    void RetryInitSdk();
    bool IsBannerReady();
    void ShowBannerAd();
    void HideBannerAd();

    bool IsCubeReady();
    void ShowClueAd();
    void HideClueAd();
    bool IsInterAdOk();
    bool IsInterAd_WaitTimeOk();
    void ShowInterstitialAd_WaitTime();
    void ShowInterstitialAd();

    bool IsRewardAdOk();
    /// <summary>
    /// Reports its outcome through the bool callback rather than a return value, unlike
    /// ShowRewardAd2.
    /// </summary>
    void ShowRewardAd(Action<bool> action);
    void ShowRewardAd2();

    bool IsFullScreenVideoAdReady();
    void ShowFullScreenVideoAd();

    void ShowExpressFeedAd();
    void HideExpressFeedAd();
    bool IsExpressFeedReady();


}

/// <summary>
/// Contract for a capped value with a recovery timestamp and cycle; only RecoverTimestamp is
/// settable through it.
/// </summary>
public interface IPassTime
{
    int RecoverTimestamp { get; set; }
    int CurrentValue { get; }
    int MaxValue { get; }
    int RecoverCycle { get; }

    void OnGetBonus(int appendValue);
    void UpdateInfo();
}

public interface ILocalData
{
    void OnReset();
}

public interface IDaily
{
    void OnPassDay();
}

public interface ICoroutineManager
{
    void AddCoroutine(string name, IEnumerator action);
    /// <summary>
    /// The int overload counts frames and the float one seconds; an integer literal such as 1 binds
    /// to frames, so pass 1f for one second.
    /// </summary>
    void DelayStart(int Frame, Action Action);
    void DelayStart(float Time, Action Action);
    void DelayStart(string keyName, float Time, Action Action);
    void RemoveCoroutine(string name);
}

public interface IHints
{
    void ShowText(string message);
}

public interface IScoreSimulate
{
    void Reset();
    void Create(int itemLv,int itemBonus);
    string FinalBonus();
}

public interface ILanguageData
{
    Multi_Language_Text[] GetLanguages();
}

public interface IDynamicInfinityListRenderer
{
    System.Collections.IList GetDataProvider();
    /// <summary>
    /// Takes the select and update callback types nested in DynamicInfinityItem.
    /// </summary>
    void InitRendererList(DynamicInfinityItem.OnSelect OnSelect, DynamicInfinityItem.OnUpdateData OnUpdate);
    void LocateRenderItemAtIndex(int index, float delay);
    void LocateRenderItemAtTarget(object target, float delay);
    void RefreshDataProvider();
    void SetDataProvider(System.Collections.IList datas);
}

public interface IFuncionLock
{
    bool IsFuncUnlocked();
    void ShowCanNotEnterMsg();
}
