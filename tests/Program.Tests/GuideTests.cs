/*
 * Runs click guides end to end. GuideManager gathers the scene's guide points of a group, shows
 * each step's highlight under the shared mask and waits for a click on the step's target. It
 * broadcasts events as steps and groups finish. A finished group is saved in the game settings and
 * cannot start again; the last test covers hand tips, which show one at a time.
 */
using System.Collections.Generic;
using GuideSystem;
using UnityEngine;
using Xunit;

public class GuideTests
{
    private readonly List<int> _Steps = new List<int>();
    private readonly List<GuideGroupID> _Done = new List<GuideGroupID>();

    // The start's order: UIRoot makes the mask, then GuideManager finds it.
    private void Start()
    {
        TestWorld.Reset();
        var root = UIRoot.Instance;
        GuideManager.Instance.Init();
        EventCentre.AddListener<GuideCompleteStepArgs>(GameEventType.GuideCompleteStep, x => _Steps.Add(x._Order));
        EventCentre.AddListener<GuideCompleteAllArgs>(GameEventType.GuideCompleteAll, x => _Done.Add(x._GuideID));
    }

    /// <summary>
    /// Builds a point with a button as its click target and an inactive highlight as its preset.
    /// The first test creates order 2 before order 1, yet step 1 is shown first.
    /// </summary>
    private static ClickGuidePoint Point(GuideGroupID group, int order, bool showSkip)
    {
        var obj = new GameObject("Point" + order, typeof(RectTransform));
        var point = obj.AddComponent<ClickGuidePoint>();
        point._guideGroupID = group;
        point._order = order;
        point._showSkip = showSkip;
        point._ClickTarget = obj.AddComponent<UIButton>();
        var light = new GameObject("Light" + order, typeof(RectTransform));
        light.SetActive(false);
        point.AddHightLightToPreset((RectTransform)light.transform);
        return point;
    }

    private static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void AGroupRunsStepByStepAndIsKeptAsDone()
    {
        Start();
        var second = Point(GuideGroupID.Riddle, 2, true);
        var first = Point(GuideGroupID.Riddle, 1, false);
        var exits = 0;
        Assert.True(GuideManager.Instance.StartGuide(new GuideRequest(GuideGroupID.Riddle) { _OnExitGuide = () => exits++ }));

        // After one frame, step 1's highlight and the mask's Panel are visible and the highlight
        // carries a Canvas. Step 1 was built with showSkip false, so PassGuide stays hidden.
        TestWorld.Frames(1);
        Assert.Equal(GuideGroupID.Riddle, GuideManager.Instance.currentGuideID);
        Assert.True(Shown("Light1") && Shown("Panel"));
        Assert.NotNull(GameObject.Find("Light1").GetComponent<Canvas>());
        Assert.False(Shown("PassGuide"));

        first._ClickTarget.onClick.Invoke();
        // The step is not reported two frames after the click but is by twelve, so finishing a
        // step waits several frames.
        TestWorld.Frames(2);
        Assert.Empty(_Steps);
        TestWorld.Frames(10);
        Assert.Equal(new[] { 1 }, _Steps);
        Assert.False(Shown("Point1") || Shown("Light1"));
        Assert.True(Shown("Light2") && Shown("PassGuide"));

        second._ClickTarget.onClick.Invoke();
        TestWorld.Frames(12);
        Assert.Equal(new[] { 1, 2 }, _Steps);
        Assert.Equal(new[] { GuideGroupID.Riddle }, _Done);
        Assert.Equal(1, exits);
        Assert.False(Shown("Panel"));
        // The group's saved entry records its last completed order. That is why a second
        // StartGuide returns false and the exit callback is not called again.
        Assert.Contains("\"LastCompleteOrder\":2", Singleton<LocalDataCtrl>.Instance._GameSettings.Get("Riddle"));
        Assert.False(GuideManager.Instance.StartGuide(GuideGroupID.Riddle));
        TestWorld.Frames(5);
        Assert.Equal(1, exits);
    }

    [Fact]
    public void SkippingAndEmptyGroups()
    {
        Start();
        Point(GuideGroupID.HangUpGame, 1, true);
        Point(GuideGroupID.HangUpGame, 2, true);
        GuideManager.Instance.StartGuide(GuideGroupID.HangUpGame);
        TestWorld.Frames(1);
        // PassGuide(false) ends the group after step 1. Only step 1 is reported, nothing is saved
        // under the group's name, and the group can still be guided.
        GuideManager.Instance.PassGuide(false);
        TestWorld.Frames(12);
        Assert.Equal(new[] { 1 }, _Steps);
        Assert.Equal(new[] { GuideGroupID.HangUpGame }, _Done);
        Assert.Null(Singleton<LocalDataCtrl>.Instance._GameSettings.Get("HangUpGame"));
        Assert.True(GuideManager.Instance.CheckCanGuide(GuideGroupID.HangUpGame));

        var exits = 0;
        GuideManager.Instance.StartGuide(new GuideRequest(GuideGroupID.TeacherOffice) { _OnExitGuide = () => exits++ });
        TestWorld.Frames(2);
        Assert.Equal(GuideGroupID.TeacherOffice, _Done[1]);
        Assert.Equal(1, exits);

        // A lone point with order 3 still forms a group. Skipping through the mask's PassGuide
        // button, unlike PassGuide(false) above, leaves the group unable to guide again.
        Point(GuideGroupID.AnswerGame, 3, true);
        GuideManager.Instance.StartGuide(GuideGroupID.AnswerGame);
        TestWorld.Frames(1);
        GuideManager.Instance._mask.passGuide.onClick.Invoke();
        TestWorld.Frames(12);
        Assert.Equal(GuideGroupID.AnswerGame, _Done[2]);
        Assert.False(GuideManager.Instance.CheckCanGuide(GuideGroupID.AnswerGame));
    }

    [Fact]
    public void HandTipsShowOneAtATimeUntilTheirTimeOrAClick()
    {
        TestWorld.Reset();
        HandTipCtrl.Instance.Init();
        EventCentre.Broadcast(GameEventType.OnModulesInited_NoArgs);
        var hand = UIRoot.Instance.transform.Find("HandTip");
        void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                EventCentre.Broadcast(GameEventType.PerFrame_NoArgs);
                Player.RunFrame(0.1f);
            }
        }

        // The Target tip is queued first and waits hidden while no object of that name exists.
        // Other is not shown ahead of it even though Other exists.
        HandTipCtrl.Instance.AddClickTip(new ClickHandTipInfo("Target", 1f));
        HandTipCtrl.Instance.AddClickTip(new ClickHandTipInfo("Other", 0.5f));
        new GameObject("Other").transform.position = new Vector3(30, 40, 0);
        Frames(3);
        Assert.False(Shown("HandTip"));
        new GameObject("Target").transform.position = new Vector3(10, 20, 0);
        Frames(1);
        Assert.True(Shown("HandTip"));
        Assert.Equal(new Vector3(10, 20, 0), hand.position);
        // At 0.1 s a frame, eleven frames pass the first tip's 1 s, so the hand moves to Other.
        // Seven more pass Other's 0.5 s and the hand hides.
        Frames(11);
        Assert.Equal(new Vector3(30, 40, 0), hand.position);
        Frames(7);
        Assert.False(Shown("HandTip"));

        HandTipCtrl.Instance.AddClickTip(new ClickHandTipInfo(GameObject.Find("Target").transform, 5f));
        Frames(1);
        Assert.True(Shown("HandTip"));
        // A tip given a transform shows at once, and a left button press hides it within two
        // frames although its 5 s has not run out.
        Input.SetMouseButton(0, true);
        Frames(2);
        Assert.False(Shown("HandTip"));
    }
}
