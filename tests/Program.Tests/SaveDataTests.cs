/*
 * Checks the save files under the test's data folder. Files written as JSON before start are read
 * back into LocalDataCtrl, and a broken file gives fresh data that is reported once the game
 * starts. A failed time check refuses saving and opens the save-error pop, and the bug reporter
 * copies the saves together with its description.
 */
using System.IO;
using Achieve;
using UnityEngine;
using Xunit;

public class SaveDataTests
{
    /// <summary>
    /// A string is written as it is, so a test can place broken JSON; any other object is
    /// serialized with JsonUtility.
    /// </summary>
    private static void Write(string name, object data)
    {
        Directory.CreateDirectory(TestWorld.LocalFile(""));
        File.WriteAllText(TestWorld.LocalFile(name), data as string ?? JsonUtility.ToJson(data));
    }

    [Fact]
    public void FilesAreReadBackAndFreshAdDataReadsTheTime()
    {
        TestWorld.Reset();
        var settings = new GameSettings();
        settings.SetString(GameSettingType.ToggleAudio, "0");
        var playState = new PlayState();
        playState.PlayHangupStates.EnterHangUpGameTimes = 3;
        // Twenty digits exceed what a long can hold, so reading the value back unchanged shows it
        // stays text through the round trip.
        var player = new PlayerData { learnPoint = "12345678901234567890" };
        player.studentTotal.Add("S1");
        var achieves = new AchieveState();
        achieves.GetData("1001").HasDone = true;
        achieves.GetData("1001").CurrentProgress = "7";
        Write("GameSettings", settings);
        Write("PlayState", playState);
        Write("PlayerData", player);
        Write("AchieveState", achieves);

        // No ad data file: the fresh one stamps its reset with the clock, and the time check fails.
        var ctrl = LocalDataCtrl.Instance;
        Assert.Equal("0", ctrl._GameSettings.Get("ToggleAudio"));
        Assert.Equal(3, ctrl._PlayState.PlayHangupStates.EnterHangUpGameTimes);
        Assert.Equal(new[] { "S1" }, ctrl._PlayerData.studentTotal);
        Assert.Equal("12345678901234567890", ctrl._PlayerData.learnPoint);
        Assert.True(ctrl._AchieveState._Dic["1001"].HasDone);
        Assert.Equal("7", ctrl._AchieveState._Dic["1001"].CurrentProgress);
        Assert.True(LocalDataManager.RefuseSave);
    }

    [Fact]
    public void ABrokenFileGivesFreshDataAndTheStatisticsHearItAtTheStart()
    {
        TestWorld.Reset();
        // The JSON is cut off and cannot be parsed. The test therefore expects the fresh
        // PlayState's 1001 rather than the file's 10.
        Write("PlayState", "{\"LastUnlockLevelID\": 10");
        var log = TestWorld.Output(() => TestWorld.StartGame());
        Assert.Contains("TalkingDataGA.OnEvent GA.1022.EventID {GA.1022.EventKey.1001=GA.1022.EventValue.1001}", log);
        Assert.Equal(1001, LocalDataCtrl.Instance._PlayState.LastUnlockLevelID);
    }

    [Fact]
    public void TimeReadRefusesSavingAndOpensSaveError()
    {
        TestWorld.Reset();
        TestWorld.StartGame();
        int stamp = 0;
        var log = TestWorld.Output(() => stamp = TimeHelp.NowTimeStampTicks);

        Assert.Contains("时间异常", log);
        // The stamp equals the local one, allowing up to two units to pass between the two reads.
        Assert.InRange(stamp, TimeHelp.NowLocalTimeStampTicks - 2, TimeHelp.NowLocalTimeStampTicks);
        Assert.True(LocalDataManager.RefuseSave);
        Assert.True(GameObject.Find("Pop_SaveError").activeInHierarchy);
        // With RefuseSave set, saving writes no GameSettings file.
        LocalDataCtrl.Instance.SaveSettings();
        Assert.False(File.Exists(TestWorld.LocalFile("GameSettings")));
    }

    [Fact]
    public void BugReporterCopiesLocalFilesWithItsInfo()
    {
        TestWorld.Reset();
        Write("GameSettings", new GameSettings());
        BugReporterManager.BackupSavedatas("lost my students");

        var folder = Assert.Single(Directory.GetDirectories(Path.Combine(TestWorld.DataPath, "Dev")));
        Assert.Equal(File.ReadAllText(TestWorld.LocalFile("GameSettings")), File.ReadAllText(Path.Combine(folder, "Save", "GameSettings")));
        var infos = JsonUtility.FromJson<BugReporterInfos>(File.ReadAllText(Path.Combine(folder, "info")));
        Assert.Equal("lost my students", Assert.Single(infos.infos).Description);
    }
}
