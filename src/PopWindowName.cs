/// <summary>
/// Names of pop-up windows and the states some of them use. Windows are numbered by position from
/// 0, so inserting one shifts all after it. The two GP purchase-state enums share values 0 to 2,
/// and the two reward-state enums share 0 to 3. Each pair is still two separate types that need a
/// cast to convert.
/// </summary>
public enum PopWindowName
{
    Pop_Setting,
    Pop_Sign,
    Pop_AwardByAds_HP,
    Pop_MonthTest,
    Pop_FinalTest,
    Pop_Riddle_Suc,
    Pop_Riddle_AllRight,
    Pop_Riddle_Fail,
    Pop_Riddle_Hint,
    Pop_Educate_Bonus,
    Pop_Educate_Fail,
    Pop_OffLineBonus,
    Pop_GetStudent,
    Pop_ClassCommittee,
    Pop_LvUpBonus,
    Pop_MoreGame,
    Pop_SyncServerTime,
    Pop_UnReliable,
    Pop_NewVersion,

    Pop_StudentRetrieve,
    Pop_AnswerContinue,
    Pop_AnswerBonus,
    Pop_AnswerSupplement,
    Pop_AnswerUnlock,

    Pop_AnswerSupplementByStudent,
    Pop_ExceptionalStudent,
    Pop_NewExStudentUnlock,
    Pop_AnswerFuncUnlockHint,

    Pop_Mission,
    Pop_MissionBonusDouble,

    Pop_LocalNotification,

    Pop_TeacherInfo,
    Pop_PrepareLessons,
    Pop_TeacherList,
    Pop_GotoLvCheck,
    Pop_ProfessionalUp,

    Pop_RecallItems,
    Pop_OfficeHelp,

    Pop_ExcavateAddTriggerTimes,

    Pop_SaveError,
    Pop_LoadError,

    Pop_ExcavateResult_ItemsBonus,
    Pop_ExcavateResult_Point,
    Pop_ItemsCollectionComplete,
    Pop_GotoTeacherOffice,
    Pop_ClearLeveUpCD,

    Pop_ExcavateGameTimesAdd,

    Pop_OpenSchoolMaster,

    Pop_UseItem_Drink,

    Pop_ExcavateFuncLimited,
    Pop_NewTeacherUnlock,

    Pop_RateUs,
    Pop_AwardByAds_Key,
    Pop_PlaneBonus,

    Pop_TimeMachine,
    Pop_OpenSchoolMasterGP,
    Pop_ClassCommitteeGP,

    Pop_Shop,
    /// <summary>
    /// Appending new windows after this one keeps earlier values stable.
    /// </summary>
    Pop_MoreGameGP,
}

/// <summary>
/// NotInit is 0, so a field that was never assigned starts in that state.
/// </summary>
public enum Pop_ClassCommitteeGP_PurchaseState
{
    NotInit = 0,
    NotPurchase = 1,
    Purchased = 2
}

public enum Pop_ClassCommitteeGP_RewardState
{
    NotInit = 0,
    FirstOpen = 1,
    Continue = 2,
    NoAds = 3,
}

public enum Pop_OpenSchoolMasterGP_PurchaseState
{
    NotInit = 0,
    NotPurchase = 1,
    Purchased = 2,
}

public enum Pop_OpenSchoolMasterGP_RewardState
{
    NotInit = 0,
    FirstOpen = 1,
    Continue = 2,
    NoAds = 3,
}

/// <summary>
/// Free is 0, making it the default hint button style.
/// </summary>
public enum Pop_Riddle_Hint_ADButtonStyle
{
    Free = 0,
    AD = 1,
    Key = 2
}

/// <summary>
/// Same names and order as IAPAwardType, so HP to Bulb are 0 to 3 in both; a cast between them
/// holds only while the orders match.
/// </summary>
public enum Pop_Shop_Order
{
    HP = 0,
    Key,
    Star,
    Bulb
}
