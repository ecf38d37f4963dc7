using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Collection;
using Excavate;
using GuideSystem;
using ItemSystem.Drink;
using Teacher;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TeacherOfficeTests
{
    // The start's order (UIRoot with its guide mask, then the guide manager); two teachers at level 1.
    private static void Start()
    {
        TestWorld.Reset();
        var root = UIRoot.Instance;
        GuideManager.Instance.Init();
        TeacherCharacterCtrl.Instance._TeacherLevels.AddRange(new[] { 1, 1 });
    }

    private static T Child<T>(GameObject parent, string name) where T : Component
    {
        var obj = new GameObject(name, typeof(RectTransform));
        obj.transform.SetParent(parent.transform);
        return obj.AddComponent<T>();
    }

    // Built as its prefab would be: hidden, with its buttons, text and parts, then Init.
    private static Window_TeacherOffice Office()
    {
        var obj = new GameObject("Window_TeacherOffice", typeof(RectTransform));
        obj.SetActive(false);
        var office = obj.AddComponent<Window_TeacherOffice>();
        office._BackHangUp = Child<UIButton>(obj, "BackHangUp");
        office._TeacherList = Child<UIButton>(obj, "TeacherList");
        office._Collection = Child<UIButton>(obj, "Collection");
        office._Help = Child<UIButton>(obj, "Help");
        office._ItemsCollectionProgress = Child<Text>(obj, "ItemsCollectionProgress");
        office._ResultShow = Child<ExcavateResultDelayShow>(obj, "ResultShow");
        office._ItemBar = Child<DrinkItemsCreator>(obj, "ItemBar");
        office.Init(WindowName.Window_TeacherOffice);
        return office;
    }

    private static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void OpeningShowsProgressAndDrinksAndGuidesOnlyANewOffice()
    {
        Start();
        var items = CollectableItemsCtrl.Instance;
        items._PopList.Add(new CollectableItemConfig { ID = "Pen", NeedCount = 2 });
        items._PopList.Add(new CollectableItemConfig { ID = "Map", NeedCount = 1 });
        items._CollectedCounts["Pen"] = 2;
        items._CollectedCounts["Map"] = 1;
        var office = Office();
        office._ItemBar._Items.AddRange(new[] { "Tea", "Coffee" });

        office.Open();
        TestWorld.Frames(2);
        Assert.Equal("2/2", office._ItemsCollectionProgress.text);
        Assert.False(Shown("Pop_RateUs"));

        // A total level of 1: the office guide runs (it has no steps here) and its end opens Pop_RateUs.
        items._CollectedCounts["Map"] = 0;
        TeacherCharacterCtrl.Instance._TeacherLevels.RemoveAt(0);
        office.Close();
        office.Open();
        TestWorld.Frames(2);
        Assert.Equal("<Color=red>1</Color>/2", office._ItemsCollectionProgress.text);
        Assert.True(Shown("Pop_RateUs"));
        var bar = office._ItemBar.transform;
        Assert.Equal(2, bar.childCount);
        Assert.Equal("Tea", bar.GetChild(0).name);

        items._PopList.Clear();
        office.Open();
        Assert.Equal("0/0", office._ItemsCollectionProgress.text);
    }

    [Fact]
    public void OnlyTheOfficeGuideEndingOpensRateUs()
    {
        Start();
        Office().Open();
        EventCentre.Broadcast(GameEventType.GuideCompleteAll, new GuideCompleteAllArgs(GuideGroupID.Riddle));
        Assert.False(Shown("Pop_RateUs"));
        EventCentre.Broadcast(GameEventType.GuideCompleteAll, new GuideCompleteAllArgs(GuideGroupID.TeacherOffice));
        Assert.True(Shown("Pop_RateUs"));
    }

    [Fact]
    public void EachButtonOpensItsPop()
    {
        Start();
        var office = Office();
        office.Open();
        office._TeacherList.onClick.Invoke();
        office._Collection.onClick.Invoke();
        office._Help.onClick.Invoke();
        Assert.True(Shown("Pop_TeacherList") && Shown("Pop_RecallItems") && Shown("Pop_OfficeHelp"));
    }

    [Fact]
    public void BackClosesTheOfficeAndOpensHangUpAfterTheTransition()
    {
        Start();
        var office = Office();
        office.Open();
        office._BackHangUp.onClick.Invoke();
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
        Start();
        var office = Office();
        var table = (Dictionary<GameEventType, Delegate>)typeof(EventCentre).GetField("_Listeners", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        Func<int> count = () => table.TryGetValue(GameEventType.PerSecond_NoArgs, out var d) ? d.GetInvocationList().Count(x => (object)x.Target == office) : 0;
        Assert.Equal(0, count());
        office.Open();
        Assert.Equal(1, count());
        office.Close();
        Assert.Equal(0, count());
        office.Open();
        Assert.Equal(1, count());
    }

    private static PreparePointGroup Group(GameObject office, int points)
    {
        var group = Child<PreparePointGroup>(office, "Group" + points);
        group._Points = points;
        var bulb = Child<PreparePointBulb>(group.gameObject, "Bulb" + points);
        bulb._Group = group;
        group._Bulbs.Add(bulb);
        ((RectTransform)bulb.transform).sizeDelta = new Vector2(60, 60);
        // The bulb's picture is a child: the hit lands on it and finds the bulb above.
        ((RectTransform)Child<Image>(bulb.gameObject, "Light" + points).transform).sizeDelta = new Vector2(60, 60);
        return group;
    }

    [Fact]
    public void HoldingOverBulbsPicksOneGroupAFrame()
    {
        Start();
        var office = Office();
        Group(office.gameObject, 3);
        Group(office.gameObject, 5);
        office.Open();
        Input.SetMousePosition(new Vector3(10, 10, 0));
        TestWorld.Frames(1);
        Assert.Equal(0, LocalDataCtrl.Instance._PlayerData.preparePoint);

        Input.SetMouseButton(0, true);
        TestWorld.Frames(1);
        Assert.Equal(5, LocalDataCtrl.Instance._PlayerData.preparePoint);
        Assert.False(Shown("Bulb5"));
        Assert.True(Shown("Bulb3"));
        TestWorld.Frames(2);
        Assert.Equal(8, LocalDataCtrl.Instance._PlayerData.preparePoint);
        Assert.False(Shown("Bulb3"));
    }

    [Fact]
    public void APendingExcavationResultShowsAfterItsDelay()
    {
        Start();
        var office = Office();
        office._ResultShow._HasResult = true;
        office.Open();
        TestWorld.Frames(20);
        Assert.False(Shown("Pop_ExcavateResult_ItemsBonus"));
        TestWorld.Frames(20);
        Assert.True(Shown("Pop_ExcavateResult_ItemsBonus"));
    }
}
