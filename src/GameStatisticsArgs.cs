/*
 * Payload classes for EventCentre's typed broadcasts: each implements IGameEventArgs with public
 * fields and no constructor, so a field the sender leaves unset stays at its default (false, 0 or
 * null).
 */
using GameEventSystem;

// The args of the events GameStatistics reports, with the fields its handlers read.

public class OnEnterRiddleGameArgs : IGameEventArgs
{
    public int _EnterLevelID;
}

public class OnEducateFailArgs : IGameEventArgs
{
    public bool selectGiveup;
}

public class OnAllRightSelectArgs : IGameEventArgs
{
    public bool isNextLevel;
}

public class OnItemLvUpArgs : IGameEventArgs
{
    public string itemID;
    /// <summary>
    /// The level arrives as a string here, unlike the int CurLevel of OnTeacherLevelUpArgs.
    /// </summary>
    public string itemLv;
}

public class AD_ItemLevelUpContinueArgs : IGameEventArgs
{
    public bool isAdBonus;
}

public class PayHintArgs : IGameEventArgs
{
    public string leveID;
    public string step;
}

public class OnGetADHintArgs : IGameEventArgs
{
    public int LevelID;
    public int Progress;
}

public class OnSignSucArgs : IGameEventArgs
{
    public bool isAdBonus;
}

/// <summary>
/// Empty payloads like this one and OnNoticeGetHPInShopArgs carry nothing; only the event type
/// informs the listener.
/// </summary>
public class OnGetHpInShopArgs : IGameEventArgs
{
}

public class OnNoticeGetHPInShopArgs : IGameEventArgs
{
}

public class AD_MonthTestArgs : IGameEventArgs
{
    public bool isAdBonus;
}

public class AD_FinalTestArgs : IGameEventArgs
{
    public bool isAdBonus;
}

public class AD_OffLineArgs : IGameEventArgs
{
    public bool isAdBonus;
}

public class EducateBonusArgs : IGameEventArgs
{
    public bool isAdBonus;
}

public class AD_UnlockLevel : IGameEventArgs
{
    public int LevelID;
}

public class AnswerStartPlayArgs : IGameEventArgs
{
    public int TodayPlayTimes;
}

public class OnCharacterLevelUpArgs : IGameEventArgs
{
    /// <summary>
    /// Carries both a CharacterConfig entry and a CharacterData level record; either stays null if
    /// the sender leaves it unset.
    /// </summary>
    public Character.CharacterConfig characterConfig;
    public Character.CharacterData characterData;
}

public class OnMissionCompleteArgs : IGameEventArgs
{
    public MissionInfo _Info;
}

/// <summary>
/// MissionInfo and MissionConfig are not payloads themselves; a listener reaches AliasID through
/// OnMissionCompleteArgs._Info._Config, so either link may be null.
/// </summary>
public class MissionInfo
{
    public MissionConfig _Config;
}

public class MissionConfig
{
    public string AliasID;
}

public class AnswerContinueArgs : IGameEventArgs
{
}

public class PopNotificationCloseArgs : IGameEventArgs
{
    public bool popInitiativeOpen;
    public bool clickedNotifi;
    public bool popInitiativeClose;
    public bool openNotiAndGetBonus;
}

public class OnClickNotificationArgs : IGameEventArgs
{
    /// <summary>
    /// _Type is a bare int, unlike the enum-typed _Type of OnChooseRateUsButtonArgs.
    /// </summary>
    public int _Type;
}

public class OnChooseRateUsButtonArgs : IGameEventArgs
{
    public OnChooseRateUsButtonType _Type;
}

public class OnTeacherLevelUpArgs : IGameEventArgs
{
    public string TeacherID;
    public int CurLevel;
}

public class OnEnterExcavateGameArgs : IGameEventArgs
{
}

public class TeacherProfessionalUpArgs : IGameEventArgs
{
    public int curPlv;
}

public class OnGetRiddleGiftArgs : IGameEventArgs
{
    public bool IsClaim;
    public int LevelID;
}

public class OnUseKeyForHintArgs : IGameEventArgs
{
    public int LevelID;
    public int Order;
}
