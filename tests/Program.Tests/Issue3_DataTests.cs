using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Achieve;
using StudentDialoguePop;
using UnityEngine;
using Xunit;

public class Issue3_DataTests
{
    /// <summary>
    /// Starts the game as the host does, with the time sources pointed at the given urls.
    /// </summary>
    internal static void StartGame(params TimeHelp.TimeSyncInfo[] urls)
    {
        typeof(TimeHelp).GetField("timeSyncUrls", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(TimeHelp.Instance, urls);
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("GameManager").AddComponent<GameManager>();
        TestWorld.Frames(10);
    }

    private static T LoadAsset<T>(string name, string json) where T : UnityEngine.Object
    {
        var path = Path.Combine(TestWorld.DataPath, "bundle");
        File.WriteAllText(path, "{\"" + name + "\":" + json + "}");
        return AssetBundle.LoadFromFile(path).LoadAsset<T>(name);
    }

    private static string LocalFile(string name)
    {
        return Path.Combine(TestWorld.DataPath, "Local", name);
    }

    [Fact]
    public void StartLoadsBundleAndConfigsAndOpensHangUpView()
    {
        TestWorld.Reset();
        StartGame();
        var configs = LocalConfigsCtrl.Instance._AchieveConfigs._Dic;
        Assert.Equal(new[] { ConditionType.StudentCollection, ConditionType.FirstXXXScore, ConditionType.AllBestScore, ConditionType.ExStudentCollection },
            new[] { configs["1001"]._ConditionType, configs["1002"]._ConditionType, configs["1003"]._ConditionType, configs["1004"]._ConditionType });
        Assert.True(GameObject.Find("GameView_HangUp").activeInHierarchy);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UIRoot>());
    }

    [Fact]
    public void SavedDataIsReadBackByFreshCtrl()
    {
        TestWorld.Reset();
        var ctrl = LocalDataCtrl.Instance;
        ctrl._GameSettings.SetString(GameSettingType.ToggleAudio, "0");
        ctrl._PlayState.PlayHangupStates.EnterHangUpGameTimes = 3;
        ctrl._PlayerData.studentTotal.Add("S1");
        ctrl._PlayerData.learnPoint = "12345678901234567890";
        var achieve = ctrl._AchieveState.GetData("1001");
        achieve.HasDone = true;
        achieve.CurrentProgress = "7";
        ctrl.SaveSettings();
        ctrl.SavePlayState();
        ctrl.SaveAchieve();
        LocalDataManager.Save("PlayerData", ctrl._PlayerData);

        var fresh = new LocalDataCtrl();
        Assert.Equal("0", fresh._GameSettings.Get("ToggleAudio"));
        Assert.Equal(3, fresh._PlayState.PlayHangupStates.EnterHangUpGameTimes);
        Assert.Equal(new[] { "S1" }, fresh._PlayerData.studentTotal);
        Assert.Equal("12345678901234567890", fresh._PlayerData.learnPoint);
        var read = fresh._AchieveState._Dic["1001"];
        Assert.True(read.HasDone);
        Assert.Equal("7", read.CurrentProgress);
    }

    [Fact]
    public void BrokenFilesGiveLoadErrorAndFreshDataAndFailedWriteGivesSaveError()
    {
        TestWorld.Reset();
        Directory.CreateDirectory(LocalFile(""));
        File.WriteAllText(LocalFile("PlayState"), "{\"PlayHangupStates\":{\"EnterHangUpGameTimes\":4");
        Directory.CreateDirectory(LocalFile("GameSettings"));
        int loadErrors = 0, saveErrors = 0;
        EventCentre.AddListener<LoadErrorArgs>(GameEventType.LoadError, a => loadErrors++);
        EventCentre.AddListener<SaveErrorArgs>(GameEventType.SaveError, a => saveErrors++);

        var ctrl = LocalDataCtrl.Instance;
        Assert.Equal(1, loadErrors);
        Assert.Equal(0, ctrl._PlayState.PlayHangupStates.EnterHangUpGameTimes);
        ctrl.SaveSettings();
        Assert.Equal(1, saveErrors);
    }

    [Fact]
    public void TimeReadRefusesSavingAndOpensSaveError()
    {
        TestWorld.Reset();
        StartGame();
        int stamp = 0;
        var log = TestWorld.Output(() => stamp = TimeHelp.NowTimeStampTicks);

        Assert.Contains("时间异常", log);
        Assert.InRange(stamp, TimeHelp.NowLocalTimeStampTicks - 2, TimeHelp.NowLocalTimeStampTicks);
        Assert.True(LocalDataManager.RefuseSave);
        Assert.True(GameObject.Find("Pop_SaveError").activeInHierarchy);
        LocalDataCtrl.Instance.SaveSettings();
        Assert.False(File.Exists(LocalFile("GameSettings")));
    }

    [Fact]
    public void TimeSyncStoresOnlyAnAcceptedTime()
    {
        TestWorld.Reset();
        long now = EVVANOR.Tools.GetNowTimeStamp();
        var server = new TestWorld.Server("{\"time\":" + (now + 7200) + "}");
        try
        {
            int synced = 0;
            EventCentre.AddListener(GameEventType.OnServerTimeSynced_NoArgs, () => synced++);
            StartGame(new TimeHelp.TimeSyncInfo(server.Url, "(?<=\"time\":)[0-9]{10}"));
            var field = typeof(TimeHelp).GetField("ServerTimeSynced", BindingFlags.Instance | BindingFlags.NonPublic);
            int seed = (int)field.GetValue(TimeHelp.Instance);

            // The first round gets a time two hours off: it is rejected.
            for (int i = 0; i < 400 && (server.Served == 0 || Time.time < 8); i++)
            {
                TestWorld.Frames(1, 0.1f);
                Thread.Sleep(5);
            }
            Assert.Equal(seed, (int)field.GetValue(TimeHelp.Instance));
            Assert.False(TimeHelp.Instance.IsServerTimeSynced);

            // The retry round gets a time close to the device's: it is accepted.
            server.Body = "{\"time\":" + (now + 100) + "}";
            for (int i = 0; i < 400 && !TimeHelp.Instance.IsServerTimeSynced; i++)
            {
                TestWorld.Frames(1, 0.1f);
                Thread.Sleep(5);
            }
            Assert.Equal((int)(now + 100), (int)field.GetValue(TimeHelp.Instance));
            Assert.Equal(1, synced);
            Assert.Equal((now + 100).ToString(), LocalDataCtrl.Instance._GameSettings.Get("ServerTime"));
        }
        finally
        {
            server.Dispose();
        }
    }

    [Fact]
    public void BugReporterCopiesLocalFilesWithItsInfo()
    {
        TestWorld.Reset();
        LocalDataCtrl.Instance.SaveSettings();
        BugReporterManager.BackupSavedatas("lost my students");

        var folder = Assert.Single(Directory.GetDirectories(Path.Combine(TestWorld.DataPath, "Dev")));
        Assert.Equal(File.ReadAllText(LocalFile("GameSettings")), File.ReadAllText(Path.Combine(folder, "Save", "GameSettings")));
        var infos = JsonUtility.FromJson<BugReporterInfos>(File.ReadAllText(Path.Combine(folder, "info")));
        Assert.Equal("lost my students", Assert.Single(infos.infos).Description);
    }

    [Fact]
    public void DialoguePopConfigsAreKeyedByIdWithTheirConditionType()
    {
        TestWorld.Reset();
        var configs = LoadAsset<DialoguePopConfigs>("DialoguePopConfigs",
            "{\"dialoguePopConfigs\":[{\"ID\":\"a\",\"ConditionType\":\"\"},{\"ID\":\"b\",\"ConditionType\":\"3\"}]}");

        Assert.Equal(ConditionTypes.Normal, configs._Dic["a"]._ConditionType);
        Assert.Equal((ConditionTypes)3, configs._Dic["b"]._ConditionType);
    }

    [Fact]
    public void ToLanguageUsesTheTableOrGivesTheKey()
    {
        TestWorld.Reset();
        Assert.Equal("Hello", "Hello".ToLanguage());

        LanguageManager.Instance.Load(LoadAsset<LanguageConfigs>("LanguageConfigs",
            "{\"_Texts\":[{\"ID\":\"Hello\",\"Chinese\":\"你好\",\"English\":\"Hello!\"}]}"));
        LanguageManager.Instance._Language = MultiLanguageType.English;
        Assert.Equal("Hello!", "Hello".ToLanguage());
        Assert.Equal("你好", "Hello".ToLanguageChinese());
        Assert.Equal("Bye", "Bye".ToLanguage());
    }
}
