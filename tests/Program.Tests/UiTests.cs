/*
 * Checks the shared UI helpers and singletons: string, number and dictionary extensions, transform
 * walking, rect overlap and canvas mapping, the audio setting, agreement webviews, window
 * managers, keyed timers and UIRoot. Each test calls TestWorld.Reset before touching any of them.
 * TestWorld.Frames advances time so that behaviour driven by frames can be observed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UiTests
{
    /// <summary>
    /// Builds a bare RectTransform at a world position with the given size and the same scale on x
    /// and y; z scale stays 1.
    /// </summary>
    private static RectTransform Rect(string name, Vector3 position, Vector2 size, float scale = 1)
    {
        var rect = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
        rect.position = position;
        rect.sizeDelta = size;
        rect.localScale = new Vector3(scale, scale, 1);
        return rect;
    }

    [Fact]
    public void ExtendMethodRules()
    {
        TestWorld.Reset();
        // A hex colour parses with or without the leading '#', and an empty string gives white.
        Assert.Equal(Color.red, "FF0000".ToColor());
        Assert.Equal(Color.red, "#FF0000".ToColor());
        Assert.Equal(Color.white, "".ToColor());

        // Parsing drops the fraction toward zero, so -3.7 gives -3, while ".5" and "abc" both fall
        // back to the default 9.
        Assert.Equal(-3, "-3.7".ToInt());
        Assert.Equal(9, ".5".ToInt(9));
        Assert.Equal(9, "abc".ToInt(9));

        // A numeric string is cut to its integer part; any other string returns the given default,
        // or the input itself when no default is given.
        Assert.Equal("3", "3.99".Format2IntString());
        Assert.Equal("d", "x".Format2IntString("d"));
        Assert.Equal("x", "x".Format2IntString());

        // Only the two largest units are shown. 90000 s is 86400 + 3600, 3700 s is 3600 + 60 + 40
        // with the 40 s dropped, 125 s is 2 min 5 s, and 45 s is seconds only.
        Assert.Equal(new[] { "1天1时", "1时1分", "2分5秒", "45秒" },
            new[] { 90000.Second2String_Ch2(), 3700.Second2String_Ch2(), 125.Second2String_Ch2(), 45.Second2String_Ch2() });
        // Minutes are not folded into hours, so 3725 s is 62 min 5 s, with the seconds padded to
        // two digits.
        Assert.Equal("62:05", 3725.ToMinSecond());

        var dic = new Dictionary<string, string> { { "a", "1" } };
        // A missing key and a null dictionary both give null instead of throwing.
        Assert.Equal("1", dic.TryGetDicValue("a"));
        Assert.Null(dic.TryGetDicValue("b"));
        Assert.Null(((Dictionary<string, string>)null).TryGetDicValue("a"));
        // The factory is used only for a missing key, and its result is stored, so dic["b"] is "2"
        // afterwards.
        Assert.Equal("1", dic.TryGetDicValueAndNew("a", () => "new"));
        Assert.Equal("2", dic.TryGetDicValueAndNew("b", () => "2"));
        Assert.Equal("2", dic["b"]);
    }

    [Fact]
    public void ForeachAllSubWalksDepthFirstAndTrueSkipsSiblings()
    {
        TestWorld.Reset();
        // Root has children A and B, and each of them has one child, A1 or B1.
        var root = new GameObject("Root").transform;
        foreach (var name in new[] { "A", "B" })
        {
            var child = new GameObject(name).transform;
            child.SetParent(root);
            new GameObject(name + "1").transform.SetParent(child);
        }
        var all = new List<string>();
        // Returning false never stops the walk, so every node below root is visited; root itself
        // is not passed to the callback.
        root.ForeachAllSub(t => { all.Add(t.name); return false; });
        var cut = new List<string>();
        root.ForeachAllSub(t => { cut.Add(t.name); return t.name == "A"; });

        // Both children of root come first, and the later sibling's subtree (B1) is visited before
        // the earlier one's (A1).
        Assert.Equal(new[] { "A", "B", "B1", "A1" }, all);
        // Returning true at A skips its unvisited sibling B, yet A's own child A1 is still
        // visited.
        Assert.Equal(new[] { "A", "A1" }, cut);
    }

    [Fact]
    public void WorldRectOverlapsAndWorldToCanvas()
    {
        TestWorld.Reset();
        // A 200 by 100 rect at scale 0.5 spans 100 by 50 and is centred on 10,20, so its world
        // rect starts at 10 - 50 = -40 and 20 - 25 = -5.
        var a = Rect("A", new Vector3(10, 20, 0), new Vector2(200, 100), 0.5f);
        Assert.Equal(new Rect(-40, -5, 100, 50), a.WorldRect());
        // B covers x 50 to 150, which meets A's -40 to 60; C covers 150 to 250 and does not.
        Assert.True(a.Overlaps(Rect("B", new Vector3(100, 20, 0), new Vector2(100, 100))));
        Assert.False(a.Overlaps(Rect("C", new Vector3(200, 20, 0), new Vector2(100, 100))));

        // The camera and canvas are added only after the rect checks, which use neither of them.
        new GameObject("Main Camera").AddComponent<Camera>();
        var canvas = new GameObject("Canvas").AddComponent<Canvas>();
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(1920, 1080);
        // With the canvas sized 1920 by 1080, the world point 810,960 maps to 480,0 on it.
        Assert.Equal(new Vector2(480, 0), canvas.WorldToCanvas(new Vector3(810, 960, 0)));
    }

    [Fact]
    public void GameAudioSourceFollowsTheSoundSetting()
    {
        TestWorld.Reset();
        var on = new GameObject("On").AddComponent<GameAudioSource>();
        on._AudioSource = on.gameObject.AddComponent<AudioSource>();
        // A frame runs while the sound setting is still at its default, and "on" stays at full
        // volume.
        TestWorld.Frames(1);
        // Switching ToggleAudio to "0" before "off" gets its frame makes that source silent,
        // overriding the 0.5 volume set below.
        LocalDataCtrl.Instance._GameSettings.SetString(GameSettingType.ToggleAudio, "0");
        var off = new GameObject("Off").AddComponent<GameAudioSource>();
        off._AudioSource = off.gameObject.AddComponent<AudioSource>();
        off._AudioSource.volume = 0.5f;
        TestWorld.Frames(1);

        // The first source stays at 1, so the setting change does not reach a source that already
        // had its frame.
        Assert.Equal(1f, on._AudioSource.volume);
        Assert.Equal(0f, off._AudioSource.volume);
    }

    [Fact]
    public void UserAgreementCloseHidesOnlyTheLastShownWebview()
    {
        TestWorld.Reset();
        var obj = new GameObject("Agreement");
        // The tool's object stays inactive until showNode, the close button and both targets are
        // assigned, and only then is activated.
        obj.SetActive(false);
        var tool = obj.AddComponent<UserAgreementTool>();
        tool.showNode = new GameObject("Node").transform;
        tool.showNode.gameObject.SetActive(false);
        tool.hide = new GameObject("Close").AddComponent<UIButton>();
        var views = new List<WebviewObject>();
        foreach (var name in new[] { "Terms", "Privacy" })
        {
            var view = new GameObject(name).AddComponent<WebviewObject>();
            view._Url = "http://127.0.0.1/" + name;
            view._ShowButton = new GameObject(name + "Button").AddComponent<UIButton>();
            views.Add(view);
        }
        tool.targets = views.ToArray();
        obj.SetActive(true);

        // TestWorld.Output captures what the click writes: the first view's button requests its
        // own URL and shows showNode.
        var log = TestWorld.Output(() => views[0]._ShowButton.onClick.Invoke());
        Assert.Contains("OpenURL http://127.0.0.1/Terms", log);
        Assert.True(tool.showNode.gameObject.activeSelf);
        views[1]._ShowButton.onClick.Invoke();
        // After the second view has been shown, closing hides only that view and showNode, and
        // leaves the first view's object active.
        tool.hide.onClick.Invoke();

        Assert.True(views[0].gameObject.activeSelf);
        Assert.False(views[1].gameObject.activeSelf);
        Assert.False(tool.showNode.gameObject.activeSelf);
    }

    [Fact]
    public void WindowManagersOpenAndSwitchWindows()
    {
        TestWorld.Reset();
        // Reopening a closed pop window returns the same instance, active again and parented under
        // the manager.
        var pop = PopWindowManager.Instance.OpenWindow<Pop_SaveError>(PopWindowName.Pop_SaveError);
        pop.Close();
        Assert.Same(pop, PopWindowManager.Instance.OpenWindow<Pop_SaveError>(PopWindowName.Pop_SaveError));
        Assert.True(pop.gameObject.activeSelf);
        Assert.Same(PopWindowManager.Instance.transform, pop.transform.parent);

        var hangUp = GameViewManager.Instance.OpenWindow<GameView_HangUp>(GameViewName.GameView_HangUp);
        // Opening a second view hides the first; reopening the first by its name returns the same
        // instance and hides the second.
        var other = GameViewManager.Instance.OpenWindow<GameView_HangUp>(GameViewName.GameView_Riddle);
        Assert.False(hangUp.gameObject.activeSelf);
        Assert.Same(hangUp, GameViewManager.Instance.OpenWindow<GameView_HangUp>(GameViewName.GameView_HangUp));
        Assert.True(hangUp.gameObject.activeSelf);
        Assert.False(other.gameObject.activeSelf);
    }

    [Fact]
    public void TimerOfTheSameKeyReplacesThePendingOne()
    {
        TestWorld.Reset();
        var fired = new List<string>();
        TimerManager.Instance.AddTimer("key", 1, () => fired.Add("first"));
        TimerManager.Instance.AddTimer("key", 2, () => fired.Add("second"));
        // 15 frames of 0.1 s pass the first timer's 1 s, yet nothing fires, because the second
        // call with the same key replaced it.
        TestWorld.Frames(15, 0.1f);
        Assert.Empty(fired);
        // Ten more frames reach 2.5 s, past the 2 s delay, and only the replacement has fired,
        // once.
        TestWorld.Frames(10, 0.1f);
        Assert.Equal(new[] { "second" }, fired);
    }

    [Fact]
    public void UIRootShowsMessageHandTipAndRunsTransition()
    {
        TestWorld.Reset();
        var root = UIRoot.Instance;
        // The message, hand tip and transition are started together, and the hand tip is placed at
        // the given position.
        root.ShowMessageCenter("+5");
        root.ShowHandTipClick(new Vector3(10, 20, 0), 1);
        var hand = root.transform.Find("HandTip");
        var ran = false;
        root.ShowTransition(() => ran = true);
        Assert.True(root.transform.Find("MessageCenter").gameObject.activeSelf);
        Assert.Equal(new Vector3(10, 20, 0), hand.position);
        Assert.True(hand.gameObject.activeSelf);
        // HideHandTip hides the tip at once, without waiting for its duration.
        root.HideHandTip();
        Assert.False(hand.gameObject.activeSelf);
        // Three seconds of frames let the transition run its callback and let the message hide
        // itself.
        TestWorld.Frames(30, 0.1f);
        Assert.True(ran);
        Assert.False(root.transform.Find("MessageCenter").gameObject.activeSelf);

        // A 100 by 100 Image at the origin contains the mouse at 20,30, so the UGUI hit check
        // returns exactly that one object.
        var button = new GameObject("Button", typeof(RectTransform)).AddComponent<UnityEngine.UI.Image>();
        ((RectTransform)button.transform).sizeDelta = new Vector2(100, 100);
        Input.SetMousePosition(new Vector3(20, 30, 0));
        Assert.Same(button.gameObject, Assert.Single(root.MousePointCheck_UGUI()).gameObject);
    }
}
