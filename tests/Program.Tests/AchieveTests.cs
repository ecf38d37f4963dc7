/*
 * Checks the achievement system from config to reward. Start puts configs into a fresh
 * AchieveConfigs asset, runs AchieveCtrl.Init and then sends the modules-inited broadcast. The
 * tests then send game events through EventCentre (a student gained, final-test scores, a
 * character's first level-up) and read progress, completion and bonus claims back through
 * AchieveCtrl. Log output caught by TestWorld.Output is checked for the error, hint and reward
 * messages.
 */
using System.Collections.Generic;
using System.Reflection;
using Achieve;
using UnityEngine;
using Xunit;

public class AchieveTests
{
    /// <summary>
    /// Builds one achievement with MaxProgress 1. The condition type is stored as the enum's
    /// integer in text, and the bonus amounts stay strings, so a test can pass an empty or
    /// over-long value.
    /// </summary>
    private static AchieveConfig Config(string id, ConditionType type, string need, string hp = "0", string star = "0", string learn = "0")
    {
        return new AchieveConfig { ID = id, NameID = "Name" + id, ConditionType = ((int)type).ToString(), NeedValue = need, MaxProgress = 1, BonusHP = hp, BonusStar = star, BonusLearnPoint = learn };
    }

    // Loads the configs as the bundle would, then starts the achievements as GameManager does.
    private static void Start(params AchieveConfig[] configs)
    {
        TestWorld.Reset();
        var asset = ScriptableObject.CreateInstance<AchieveConfigs>();
        // The config list field is non-public, so reflection fills it. The asset then holds
        // exactly the given configs when AchieveCtrl.Init runs.
        typeof(AchieveConfigs).GetField("achieveConfigs", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(asset, new List<AchieveConfig>(configs));
        LocalConfigsCtrl.Instance._AchieveConfigs = asset;
        AchieveCtrl.Instance.Init();
        // This broadcast comes after Init, in the order GameManager uses, and it is what the tests
        // rely on to start tracking.
        EventCentre.Broadcast(GameEventType.OnModulesInited_NoArgs);
    }

    /// <summary>
    /// Holds one entry per score stage. Four entries give valid stages 0 to 3, so Scores(0, 0, 0,
    /// 36) puts 36 in the last stage.
    /// </summary>
    private static PopFinalTestCompleteArgs Scores(params int[] distribute)
    {
        var creator = new ScoreCreator();
        creator.simulate._scoreDistribute = distribute;
        return new PopFinalTestCompleteArgs(creator);
    }

    [Fact]
    public void TheStartTracksTheShippedAchievements()
    {
        TestWorld.Reset();
        TestWorld.StartGame();
        // With the shipped configs, one final test whose last stage is 36 completes 1002 and 1003
        // but leaves 1001 open.
        EventCentre.Broadcast(GameEventType.PopFinalTestComplete, Scores(0, 0, 0, 36));
        Assert.True(AchieveCtrl.Instance.GetAchieve("1002").HasDone && AchieveCtrl.Instance.GetAchieve("1003").HasDone);
        Assert.False(AchieveCtrl.Instance.GetAchieve("1001").HasDone);
    }

    [Fact]
    public void EachTrackerCompletesFromItsEvent_BroadcastsAndStopsObserving()
    {
        // Sets up one achievement per tracker kind. The first round of events leaves each short of
        // its target and the second round completes all four.
        Start(Config("s", ConditionType.StudentCollection, "2"), Config("f", ConditionType.FirstXXXScore, "2"),
            Config("a", ConditionType.AllBestScore, "36"), Config("e", ConditionType.ExStudentCollection, "2"));
        var completed = new List<string>();
        var updates = 0;
        EventCentre.AddListener<AchieveCompleteArgs>(GameEventType.AchieveComplete, x => completed.Add(x._Achieve.ID));
        EventCentre.AddListener<AchieveProgressUpdateArgs>(GameEventType.AchieveProgressUpdate, x => updates++);
        var students = Singleton<PlayerDataCtrl>.Instance._PlayerData.studentTotal;
        var characters = Character.CharacterCtrl.Instance._PlayerCharacterData._DicCharacters;

        students.Add("1");
        EventCentre.Broadcast(GameEventType.OnGetStudent_NoArgs);
        EventCentre.Broadcast(GameEventType.PopFinalTestComplete, Scores(5, 0, 0, 0));
        // Only c1 has a level, so the ex-student tracker counts 1 of the 2 it needs. The progress
        // is kept as the string "1".
        characters["c1"] = new Character.CharacterData { Level = 1 };
        characters["c2"] = new Character.CharacterData();
        EventCentre.Broadcast(GameEventType.OnCharacterLevelUpFirst, new OnCharacterLevelUpFirstArgs(new Character.CharacterConfig()));
        Assert.Empty(completed);
        Assert.Equal("1", AchieveCtrl.Instance.GetAchieve("e").CurrentProgress);
        Assert.False(AchieveCtrl.Instance.GetAchieve("s").HasDone);

        students.Add("2");
        EventCentre.Broadcast(GameEventType.OnGetStudent_NoArgs);
        EventCentre.Broadcast(GameEventType.PopFinalTestComplete, Scores(0, 0, 0, 36));
        characters["c2"].Level = 1;
        EventCentre.Broadcast(GameEventType.OnCharacterLevelUpFirst, new OnCharacterLevelUpFirstArgs(new Character.CharacterConfig()));
        // f and a both finish on the same score event and appear in the order they were
        // configured.
        Assert.Equal(new[] { "s", "f", "a", "e" }, completed);

        // A finished tracker must stop observing. Repeating every event adds no completion, no
        // progress update and no "Has Complete" log line.
        updates = 0;
        var log = TestWorld.Output(() =>
        {
            EventCentre.Broadcast(GameEventType.OnGetStudent_NoArgs);
            EventCentre.Broadcast(GameEventType.PopFinalTestComplete, Scores(0, 0, 0, 36));
            EventCentre.Broadcast(GameEventType.OnCharacterLevelUpFirst, new OnCharacterLevelUpFirstArgs(new Character.CharacterConfig()));
        });
        Assert.Equal(4, completed.Count);
        Assert.Equal(0, updates);
        Assert.DoesNotContain("Has Complete", log);
    }

    [Fact]
    public void OutOfRangeScoreIndexLogsAndUnknownConditionLeavesNullTracker()
    {
        var log = TestWorld.Output(() =>
        {
            // Stage 4 is past the four-entry distribution, and condition 9 has no tracker. Both
            // cases are written to the log rather than thrown.
            Start(Config("f", ConditionType.FirstXXXScore, "4"), Config("x", (ConditionType)9, "1"));
            EventCentre.Broadcast(GameEventType.PopFinalTestComplete, Scores(1, 1, 1, 1));
        });
        Assert.Contains("AchieveConfigError : needScoreStage = 4", log);
        Assert.False(AchieveCtrl.Instance.GetAchieve("f").HasDone);
        // The unknown condition still gets a key, but its value is null, so code walking _Achieves
        // can meet null entries.
        Assert.True(AchieveCtrl.Instance._Achieves.ContainsKey("x"));
        Assert.Null(AchieveCtrl.Instance._Achieves["x"]);
        Assert.Contains("ID = x , Condition = 9", log);
    }

    [Fact]
    public void ClaimingABonusPaysAndShowsTheRewardsOnce()
    {
        Start(Config("big", ConditionType.StudentCollection, "0", "5", "7", "99999999999999999999"),
            Config("small", ConditionType.StudentCollection, "0", "0", "", "123456"),
            Config("todo", ConditionType.StudentCollection, "1", "9", "9", "9"));
        var achieves = AchieveCtrl.Instance._Achieves;
        var player = Singleton<PlayerDataCtrl>.Instance._PlayerData;

        var log = TestWorld.Output(() => achieves["big"].GetAchieveBonus());
        // The message lists only the non-zero bonuses and shows the oversized learn point in
        // exponent form as 9.99E19.
        Assert.Contains("UIRoot message: [HeartPoint]5  [StarPoint]7  [LearnPoint]9.99E19  ", log);
        log = TestWorld.Output(() => achieves["small"].GetAchieveBonus());
        Assert.Contains("UIRoot message: [LearnPoint]123456  " + System.Environment.NewLine, log);
        Assert.Equal(5, player.hp);
        Assert.Equal(7, player.starPoint);
        // Learn points are summed as big numbers in text: 99999999999999999999 + 123456 =
        // 100000000000000123455.
        Assert.Equal("100000000000000123455", player.learnPoint);

        log = TestWorld.Output(() =>
        {
            achieves["big"].GetAchieveBonus();
            achieves["todo"].GetAchieveBonus();
        });
        Assert.DoesNotContain("UIRoot message", log);
        Assert.Contains("UIHints: 成就尚未完成", log);
        Assert.Equal(5, player.hp);
        Assert.False(AchieveCtrl.Instance.GetAchieve("todo").HasGetBonus);
    }
}
