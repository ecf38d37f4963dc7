/// <summary>
/// Names of in-game events. No member sets a value, so each takes its position from 0, and
/// inserting or reordering members shifts every later value, which matters wherever values are
/// stored or compared as numbers. The blank lines only group related events; they do not affect
/// numbering.
/// </summary>
public enum GameEventType
{
    OnModulesInited_NoArgs,
    /// <summary>
    /// Obsolete with an empty message, so any use compiles with a warning, yet the member still
    /// holds 1 and keeps every later value in place.
    /// </summary>
    [System.Obsolete("")]
    OnServerTimeSynced_NoArgs,
    PerSecond_NoArgs,
    PerFrame_NoArgs,
    OnAppPause,
    OnAppExit_NoArgs,
    OnLanguageChanged_NoArgs,
    OnPassDayInGame_NoArgs,
    PreparePointChanged_NoArgs,
    OnPrepareComplete,
    OnEnterRiddleGame,
    OnEnterHangUpGame_NoArgs,
    OnRiddleStepComplete_NoArgs,
    OnRiddleStepFail_NoArgs,
    /// <summary>
    /// This and the next member are distinct values, 14 and 15, not aliases of one another.
    /// </summary>
    OnCompleteRiddleGame,
    OnCompleteRiddleGame_NoArgs,
    OnFirstCompleteRiddleGame_NoArgs,
    OnEducateSuc_NoArgs,
    AnswerSupplement_NoArgs,
    OnGetAnswerBonus_NoArgs,
    OnPopMonthTestComplete_NoArgs,
    OnPatrolStart_NoArgs,
    OnAddCmTime_NoArgs,
    OnAddCmTimeFromPop_NoArgs,
    OnGetStudent_NoArgs,
    MonthTestDone_NoArgs,
    PopNotificationClose,
    PopFinalTestComplete,
    OnMissionComplete,
    OnMissionProgressUpdate,
    OnCharacterLevelUp,
    OnCharacterLevelUpFirst,
    OnUnlockCharacter,
    OnItemLvUp,
    OnChangeLearnPoint,
    OnChangeStarPoint,
    OnChangeHP_NoArgs,
    OnEducateFail,
    OnSignSuc,
    OnAllRightSelect,
    OnPatrolFinish_NoArgs,
    EducateBonusHP,
    PayHint,
    AnswerStartPlay,
    OnGetADHint,
    OnGetHpInShop,
    OnNoticeGetHPInShop,

    /// <summary>
    /// Numbering carries on without a gap across blank lines, so AD_MonthTest is 47.
    /// </summary>
    AD_MonthTest,
    AD_FinalTest,
    AD_OffLine,
    OnGetOffLineBonus,
    AD_UnlockLevel,
    AD_ItemLevelUpContinue,
    AnswerContinue,


    StartPlayReward,
    RewardNotFill,
    PlayRewardSuc,
    RewardClosed_Noargs,

    AchieveComplete,
    AchieveProgressUpdate,
    AchieveGetBonus,

    OnClickNotification,

    OnTeacherLevelUp,
    OnTeacherUnlocked,
    OnTeacherStartPrepare,
    TeacherProfessionalUp,

    HandleExcavateBlock,
    BreakExcavateBlock,
    ExcavateGetTreasure,
    UpdateHandleTimes,

    LoadError,
    SaveError,

    SchoolMasterAddTime,
    SchoolMasterWorkStart,
    SchoolMasterWorkEnd,

    OnPlayerPickUpBulb,
    OnGetPreparePointBonus,

    OnAddItem,
    OnUseItemSuc,
    OnUseDrink,

    GuideCompleteStep,
    GuideCompleteAll,

    OnItemFragFullCollected,


    PlayerHandle_ClassroomStartOverlap,

    OnEnterExcavateGame,
    OnAddItemFrag,

    OnChooseRateUsButton,

    OnKeyCountChanged,

    OnGetRiddleGift,

    OnUseKeyForHint,
    OnIAPPurchaseSuc,
    OnSchoolMasterEternalActiveToggle,
    /// <summary>
    /// Appending new events after this one leaves all existing values unchanged.
    /// </summary>
    OnClasscommitteeEternalActiveChanged
}
