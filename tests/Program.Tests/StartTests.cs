/*
 * Starts the game through the test world and checks what it loads and opens. It also checks how
 * the server time sync treats answers from a local HTTP server. The sync test reads the private
 * ServerTimeSynced field by reflection before and after each round.
 */
using System.Reflection;
using System.Threading;
using Achieve;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartLoadsBundleConfigsAndTextsAndOpensHangUpView()
    {
        TestWorld.Reset();
        // With LANG set to en_US, ToLanguage gives the English text, while ToLanguageChinese on
        // the same id still gives the Chinese one.
        TestWorld.Lang("en_US.UTF-8", () => TestWorld.StartGame());
        var configs = LocalConfigsCtrl.Instance._AchieveConfigs._Dic;
        Assert.Equal(new[] { ConditionType.StudentCollection, ConditionType.FirstXXXScore, ConditionType.AllBestScore, ConditionType.ExStudentCollection },
            new[] { configs["1001"]._ConditionType, configs["1002"]._ConditionType, configs["1003"]._ConditionType, configs["1004"]._ConditionType });
        Assert.Equal("Collect 10 students", configs["1001"].NameID.ToLanguage());
        Assert.Equal("收集10名学生", configs["1001"].NameID.ToLanguageChinese());
        Assert.True(GameObject.Find("GameView_HangUp").activeInHierarchy);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UIRoot>());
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
            // The pattern takes the ten digits after "time":, which is how the server body is
            // built.
            TestWorld.StartGame(new TimeHelp.TimeSyncInfo(server.Url, "(?<=\"time\":)[0-9]{10}"));
            var field = typeof(TimeHelp).GetField("ServerTimeSynced", BindingFlags.Instance | BindingFlags.NonPublic);
            // The value before any accepted answer is kept, to show that the rejected round leaves
            // it unchanged.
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
}
