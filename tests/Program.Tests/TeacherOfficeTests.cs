/*
 * Opens the teacher office from the hang-up view after a full start. It checks what the office
 * shows, the pops its buttons open, the guide a new office runs, its back transition, its
 * per-second listener and the bulbs that give prepare points. Office resets the world, so each
 * test starts with fresh data and only the teacher levels it passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Collection;
using Teacher;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TeacherOfficeTests
{
    // The game started, the teachers at the given levels, then the office opened through the
    // hang-up view's button and its transition.
    private static Window_TeacherOffice Office(params int[] teacherLevels)
    {
        TestWorld.Reset();
        TestWorld.StartGame();
        // The levels go in before the button is pressed, so they are in place when the office
        // opens. The guide test passes a single level.
        TeacherCharacterCtrl.Instance._TeacherLevels.AddRange(teacherLevels);
        UnityEngine.Object.FindObjectOfType<GameView_HangUp>()._TeacherOffice.onClick.Invoke();
        // Twelve frames let the opening transition finish, after which the hang-up view is hidden.
        TestWorld.Frames(12);
        return UnityEngine.Object.FindObjectOfType<Window_TeacherOffice>();
    }

    private static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void TheHangUpButtonOpensTheOfficeWithItsProgressAndDrinks()
    {
        var office = Office(1, 1);
        Assert.False(Shown("GameView_HangUp"));
        // Nothing is collected yet, so the count shows a red 0 out of the three pop-list items.
        Assert.Equal("<Color=red>0</Color>/3", office._ItemsCollectionProgress.text);
        Assert.False(Shown("Pop_RateUs"));

        foreach (var item in CollectableItemsCtrl.Instance._PopList)
        {
            CollectableItemsCtrl.Instance._CollectedCounts[item.ID] = item.NeedCount;
        }
        office._ItemBar._Items.AddRange(new[] { "Tea", "Coffee" });
        // Closing and opening makes the office redraw. With every item at its needed count the
        // text loses its red, and the bar shows one child per item, in list order.
        office.Close();
        office.Open();
        Assert.Equal("3/3", office._ItemsCollectionProgress.text);
        var bar = office._ItemBar.transform;
        Assert.Equal(2, bar.childCount);
        Assert.Equal("Tea", bar.GetChild(0).name);
    }

    [Fact]
    public void ANewOfficesGuideRunsOverItsButtonsAndItsEndOpensRateUs()
    {
        var office = Office(1);
        // Each step waits twelve frames and must still belong to TeacherOffice with RateUs hidden;
        // clicking its button completes it. RateUs appears only after the third.
        foreach (var button in new[] { office._TeacherList, office._Collection, office._Help })
        {
            TestWorld.Frames(12);
            Assert.Equal(GuideSystem.GuideGroupID.TeacherOffice, GuideSystem.GuideManager.Instance.currentGuideID);
            Assert.False(Shown("Pop_RateUs"));
            button.onClick.Invoke();
        }
        TestWorld.Frames(12);
        Assert.True(Shown("Pop_RateUs"));
        Assert.All(new[] { office._TeacherList, office._Collection, office._Help }, button =>
            Assert.True(button.gameObject.activeSelf && button.transform.parent == office.transform));
    }

    [Fact]
    public void EachButtonOpensItsPop()
    {
        var office = Office(1, 1);
        office._TeacherList.onClick.Invoke();
        office._Collection.onClick.Invoke();
        office._Help.onClick.Invoke();
        Assert.True(Shown("Pop_TeacherList") && Shown("Pop_RecallItems") && Shown("Pop_OfficeHelp"));
    }

    [Fact]
    public void BackClosesTheOfficeAndOpensHangUpAfterTheTransition()
    {
        var office = Office(1, 1);
        office._BackHangUp.onClick.Invoke();
        // Three frames in, the office is still shown and the hang-up view is not. Fifteen frames
        // later the transition has swapped them.
        TestWorld.Frames(3);
        Assert.True(Shown("Window_TeacherOffice"));
        Assert.False(Shown("GameView_HangUp"));
        TestWorld.Frames(15);
        Assert.False(Shown("Window_TeacherOffice"));
        Assert.True(Shown("GameView_HangUp"));
    }

    [Fact]
    public void PerSecondListenerOnlyWhileEnabled()
    {
        var office = Office(1, 1);
        // EventCentre keeps its listeners in a private static table. The count takes the
        // PerSecond_NoArgs delegates whose target is this office, showing Close removes the
        // listener and Open adds back one.
        var table = (Dictionary<GameEventType, Delegate>)typeof(EventCentre).GetField("_Listeners", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        Func<int> count = () => table.TryGetValue(GameEventType.PerSecond_NoArgs, out var d) ? d.GetInvocationList().Count(x => (object)x.Target == office) : 0;
        Assert.Equal(1, count());
        office.Close();
        Assert.Equal(0, count());
        office.Open();
        Assert.Equal(1, count());
    }

    [Fact]
    public void HoldingOverBulbsPicksOneGroupAFrame()
    {
        var office = Office(1, 1);
        // A second group of 5 whose bulb lies over the office's middle bulb, drawn above it.
        var group = new GameObject("Group5", typeof(RectTransform)).AddComponent<PreparePointGroup>();
        group.transform.SetParent(office.transform);
        group._Points = 5;
        var bulb = new GameObject("Bulb5", typeof(RectTransform)).AddComponent<PreparePointBulb>();
        bulb.transform.SetParent(group.transform);
        bulb.transform.position = new Vector3(540, 960, 0);
        ((RectTransform)bulb.transform).sizeDelta = new Vector2(60, 60);
        bulb._Group = group;
        group._Bulbs.Add(bulb);
        bulb.gameObject.AddComponent<Image>();
        Input.SetMousePosition(new Vector3(540, 960, 0));
        TestWorld.Frames(1);
        Assert.Equal(0, LocalDataCtrl.Instance._PlayerData.preparePoint);

        // Holding the button for one frame takes only the new group's bulb, 5 points. Within two
        // more frames the office's three bulbs go and the total reaches 8.
        Input.SetMouseButton(0, true);
        TestWorld.Frames(1);
        Assert.Equal(5, LocalDataCtrl.Instance._PlayerData.preparePoint);
        Assert.False(Shown("Bulb5"));
        Assert.True(Shown("PreparePointBulb1"));
        TestWorld.Frames(2);
        Assert.Equal(8, LocalDataCtrl.Instance._PlayerData.preparePoint);
        Assert.False(Shown("PreparePointBulb0") || Shown("PreparePointBulb1") || Shown("PreparePointBulb2"));
    }

    [Fact]
    public void APendingExcavationResultShowsAfterItsDelay()
    {
        var office = Office(1, 1);
        // A result pending before the reopen appears between 20 and 40 frames after Open.
        office._ResultShow._HasResult = true;
        office.Close();
        office.Open();
        TestWorld.Frames(20);
        Assert.False(Shown("Pop_ExcavateResult_ItemsBonus"));
        TestWorld.Frames(20);
        Assert.True(Shown("Pop_ExcavateResult_ItemsBonus"));
    }
}
