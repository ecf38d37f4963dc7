/*
 * Broadcasts game events after a full start and checks the statistic lines written to the console
 * for each one. It also checks the play-state changes some events make. Send captures the output
 * of one broadcast, so each assertion sees only the lines that event produced. Mission begin, fail
 * and complete lines are checked alongside the event lines.
 */
using AnswerGameSystem;
using EVVANOR;
using GuideSystem;
using Xunit;

public class StatisticsTests
{
    // The game started as the host starts it: the statistics, the riddle controller and the texts.
    static void Start()
    {
        TestWorld.Reset();
        TestWorld.StartGame();
    }

    static string Send<T>(GameEventType type, T args) where T : GameEventSystem.IGameEventArgs
    {
        return TestWorld.Output(() => EventCentre.Broadcast(type, args));
    }

    static string Send(GameEventType type)
    {
        return TestWorld.Output(() => EventCentre.Broadcast(type));
    }

    /// <summary>
    /// Sets the fill flag of every ad manager at once. The reward test uses it to switch between
    /// the success event and the no-fill event.
    /// </summary>
    static void Fill(bool fill)
    {
        AdmobAdMgr.Fill = TTAdsMgr.Fill = GDTAdsMgr.Fill = UnityAdMgr.Fill = VungleAdMgr.Fill = TanvADManager.Fill = fill;
    }

    static PlayState State()
    {
        return LocalDataCtrl.Instance._PlayState;
    }

    [Fact]
    public void RiddleLevel_BeginsFailsCompletes_AndRaisesLevelOnlyAtLastUnlocked()
    {
        Start();
        // With 1005 as the last unlocked level, completing 1004 writes SetLevel and level 5, while
        // completing 1002 afterwards writes neither.
        LocalDataCtrl.Instance._PlayState.LastUnlockLevelID = 1005;

        Assert.Contains("OnBegin 1004", Send(GameEventType.OnEnterRiddleGame, new OnEnterRiddleGameArgs { _EnterLevelID = 1004 }));
        // One completed step sets PlayProgress to 1, which the fail lines then report as step 1
        // and as the value 1004-1.
        Send(GameEventType.OnRiddleStepComplete_NoArgs);
        Assert.Equal(1, State().RiddleLevelStates.Find(s => s.ID == 1004).PlayProgress);
        var fail = Send(GameEventType.OnRiddleStepFail_NoArgs);
        Assert.Contains("OnFailed 1004 当前步骤序号:1", fail);
        Assert.Contains("GA.1002.EventID {GA.1002.EventKey=1004-1}", fail);
        var complete = Send(GameEventType.OnCompleteRiddleGame_NoArgs);
        Assert.Contains("SetLevel", complete);
        Assert.Contains("updateLevelEventWithLevel 5", complete);
        Assert.Contains("OnCompleted 1004", complete);

        // Replaying an older level completes its mission and leaves the reported level alone.
        Send(GameEventType.OnEnterRiddleGame, new OnEnterRiddleGameArgs { _EnterLevelID = 1002 });
        complete = Send(GameEventType.OnCompleteRiddleGame_NoArgs);
        Assert.Contains("OnCompleted 1002", complete);
        Assert.DoesNotContain("SetLevel", complete);
        Assert.DoesNotContain("updateLevelEventWithLevel", complete);

        // The key hint event joins level and order with an underscore, unlike the hyphen used by
        // the fail event.
        Assert.Contains("GA_1029_EventID {GA_1029_EventKey=1004_3}", Send(GameEventType.OnUseKeyForHint, new OnUseKeyForHintArgs { LevelID = 1004, Order = 3 }));
    }

    [Fact]
    public void EnteringHangUp_Counts()
    {
        Start();
        Send(GameEventType.OnEnterHangUpGame_NoArgs);
        Send(GameEventType.OnEnterHangUpGame_NoArgs);
        // The count starts from zero because Reset gives each test an empty data folder.
        Assert.Equal(2, State().PlayHangupStates.EnterHangUpGameTimes);
    }

    [Fact]
    public void PaidHint_MarksCurrentStep()
    {
        Start();
        Send(GameEventType.OnEnterRiddleGame, new OnEnterRiddleGameArgs { _EnterLevelID = 1001 });
        Send(GameEventType.OnRiddleStepComplete_NoArgs);
        // The paid hint marks the step at index 1, the one after the completed step, not step 0.
        var log = Send(GameEventType.PayHint, new PayHintArgs { leveID = "1001", step = "1" });
        Assert.Contains("GA.1002.EventID {GA.1002.EventKey.1002=1001-1}", log);
        var steps = State().RiddleLevelStates[0].StepStates;
        Assert.False(steps[0].HasPayHint);
        Assert.True(steps[1].HasPayHint);
    }

    [Fact]
    public void TeacherRanks_CompleteOneMissionAndBeginTheNext()
    {
        Start();
        var ranks = new[] { "实习教师", "三级教师", "二级教师", "一级教师", "高级教师", "王牌教师" };
        // Each rise to plv completes rank plv-1 and begins rank plv, counting ranks from zero, and
        // reports value 1001 plus plv. For example, plv 1 completes the first name, begins the
        // second and reports 1002; plv 6 has no next rank and writes nothing.
        for (int plv = 1; plv <= 5; plv++)
        {
            var log = Send(GameEventType.TeacherProfessionalUp, new TeacherProfessionalUpArgs { curPlv = plv });
            Assert.Contains("GA_1027_EventValue_100" + (plv + 1), log);
            Assert.Contains("OnCompleted " + ranks[plv - 1], log);
            Assert.Contains("OnBegin " + ranks[plv], log);
        }
        Assert.Equal("", Send(GameEventType.TeacherProfessionalUp, new TeacherProfessionalUpArgs { curPlv = 6 }));
    }

    [Fact]
    public void GuideCompleteAll_ReportsFourGroups_TeacherOfficeBeginsFirstRank()
    {
        Start();
        var groups = new[] { GuideGroupID.Riddle, GuideGroupID.HangUpGame, GuideGroupID.TeacherOffice, GuideGroupID.AnswerGame };
        // Groups report values 1001 to 1004 in array order, and only TeacherOffice begins the
        // first rank. The Null group writes nothing.
        for (int i = 0; i < groups.Length; i++)
        {
            var log = Send(GameEventType.GuideCompleteAll, new GuideCompleteAllArgs(groups[i]));
            Assert.Contains("GA_1024_EventValue_100" + (i + 1), log);
            Assert.Equal(groups[i] == GuideGroupID.TeacherOffice, log.Contains("OnBegin 实习教师"));
        }
        Assert.Equal("", Send(GameEventType.GuideCompleteAll, new GuideCompleteAllArgs(GuideGroupID.Null)));
    }

    [Fact]
    public void AnswerBonus_ReportsWrongAnswersAdsAndCompletedCount()
    {
        Start();
        var answers = AnswerGameCtrl.Instance._AnswerStatistics;
        answers["q1"] = new AnswerState { QuestionID = "q1", ShownAnswerID = "a1", IsComplete = true, AnswerChooseRight = true };
        answers["q2"] = new AnswerState { QuestionID = "q2", ShownAnswerID = "a2", IsComplete = true, WatchAdTimes = 1, Order = 2 };
        answers["q3"] = new AnswerState { QuestionID = "q3", ShownAnswerID = "a3" };
        // q1, answered right, writes nothing. q2 gets a line with its question and answer and a
        // line carrying 2, and q3 a line with its pair. The last line counts the two complete
        // answers, and an empty table counts zero.
        var lines = Send(GameEventType.OnGetAnswerBonus_NoArgs).Trim().Split('\n');
        Assert.Equal(4, lines.Length);
        Assert.Contains("GA.1012.EventKey.1001=q2-a2", lines[0]);
        Assert.Contains("GA.1012.EventKey.1002=2", lines[1]);
        Assert.Contains("GA.1012.EventKey.1001=q3-a3", lines[2]);
        Assert.Contains("GA.1013.EventKey.1001=2", lines[3]);

        answers.Clear();
        Assert.Contains("GA.1013.EventKey.1001=0", Send(GameEventType.OnGetAnswerBonus_NoArgs));
    }

    [Fact]
    public void RateUsChoices_ReportThreeChoicesOnly()
    {
        Start();
        for (int i = 0; i < 3; i++)
        {
            // Button types 0 to 2 report values 1001 to 1003; type 3 writes nothing.
            Assert.Contains("GA_1023_EventValue_100" + (i + 1), Send(GameEventType.OnChooseRateUsButton, new OnChooseRateUsButtonArgs { _Type = (OnChooseRateUsButtonType)i }));
        }
        Assert.Equal("", Send(GameEventType.OnChooseRateUsButton, new OnChooseRateUsButtonArgs { _Type = (OnChooseRateUsButtonType)3 }));
    }

    [Fact]
    public void RewardSuccessAndNoFill_ReportTheArgsFormatAndValues()
    {
        Start();
        // The format and its value make "5 HP", which both the success event and the no-fill event
        // carry.
        var args = new PlayRewardArgs { _EventValueID_Format = "{0} HP", _EventValueID_FormatValue = new[] { "5" } };
        Fill(true);
        Assert.Contains("TalkingDataGA.OnEvent GA.1001.EventID {GA.1001.EventKey=5 HP}", TestWorld.Output(() => AdPlayManager.Instance.PlayReward(() => { }, args)));
        Fill(false);
        Assert.Contains("TalkingDataGA.OnEvent GA.1021.EventID {GA.1021.EventKey.1001=5 HP}", TestWorld.Output(() => AdPlayManager.Instance.PlayReward(() => { }, args)));
        // Fill is static on each ad manager, so it is set back before the test ends.
        Fill(true);
    }

    [Fact]
    public void ItemHintCharacterAchieveAndTeacherEvents_CarryTheirValues()
    {
        Start();
        Assert.Contains("GA.1004.EventID {Desk_77=12}", Send(GameEventType.OnItemLvUp, new OnItemLvUpArgs { itemID = "Desk_77", itemLv = "12" }));
        Assert.Contains("GA.1006.EventID {GA.1006.EventKey=1004-3}", Send(GameEventType.OnGetADHint, new OnGetADHintArgs { LevelID = 1004, Progress = 3 }));
        Assert.Contains("GA.1015.EventID {GA.1015.EventKey.1001=Name_C1-C1}", Send(GameEventType.OnCharacterLevelUpFirst, new OnCharacterLevelUpFirstArgs(new Character.CharacterConfig { ID = "C1", NameID = "Name_C1" })));
        Assert.Contains("GA_1025_EventID {GA_1025_EventKey=T1-4}", Send(GameEventType.OnTeacherLevelUp, new OnTeacherLevelUpArgs { TeacherID = "T1", CurLevel = 4 }));
        Assert.Contains("GA.1019.EventID {GA.1019.EventKey.1001=Achieve_Name_1001-1001}", Send(GameEventType.AchieveGetBonus, new AchieveGetBonusArgs(Achieve.AchieveCtrl.Instance._Achieves["1001"])));
    }
}
