/*
 * Runs the teacher office screen. Awake builds its buttons, texts, guide steps and bulb parts in
 * code, and Init wires the button clicks and a guide-completion listener. Open refreshes the
 * collection progress, the result display and the drink item bar, then may start the office guide.
 * While enabled, the window listens for the per-second event and checks every frame whether the
 * held pointer is over a prepare-point bulb, picking up that bulb's group.
 */
using Collection;
using Excavate;
using GameEventSystem;
using GuideSystem;
using ItemSystem.Drink;
using Teacher;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class Window_TeacherOffice : WindowBase
{
    public ExcavateResultDelayShow _ResultShow;

    public DrinkItemsCreator _ItemBar;

    public UIButton _BackHangUp;
    public Transform _ClassroomBookFullNotice;
    public UIButton _TeacherList;
    public UIButton _Collection;

    public Transform _CollectionRender;

    public UIButton _Help;


    public Text _ItemsCollectionProgress;


    /// <summary>
    /// Makes the office's parts: its buttons, texts and bars, its guide's steps on the teacher-list,
    /// collection and help buttons, and a group of prepare-point bulbs to pick up.
    /// </summary>
    private void Awake()
    {
        _BackHangUp = MakeButton("BackHangUp", new Vector2(100, 1820));
        _TeacherList = MakeButton("TeacherList", new Vector2(270, 100));
        _Collection = MakeButton("Collection", new Vector2(540, 100));
        _Help = MakeButton("Help", new Vector2(810, 100));
        _ItemsCollectionProgress = MakePart("ItemsCollectionProgress", transform).AddComponent<Text>();
        _ResultShow = MakePart("ResultShow", transform).AddComponent<ExcavateResultDelayShow>();
        _ItemBar = MakePart("ItemBar", transform).AddComponent<DrinkItemsCreator>();
        _ClassroomBookFullNotice = MakePart("ClassroomBookFullNotice", transform).transform;
        _CollectionRender = MakePart("CollectionRender", transform).transform;
        // Guide steps are numbered in click order, 1 for the teacher list, 2 for the collection
        // and 3 for help, and each step highlights its own button.
        int order = 1;
        foreach (var button in new[] { _TeacherList, _Collection, _Help })
        {
            var point = MakePart(button.name + "Guide", transform).AddComponent<ClickGuidePoint>();
            point._guideGroupID = GuideGroupID.TeacherOffice;
            point._order = order++;
            point._ClickTarget = button;
            point.AddHightLightToPreset((RectTransform)button.transform);
        }
        var group = MakePart("PreparePointGroup", transform).AddComponent<PreparePointGroup>();
        group._Points = 3;
        // Three 60x60 bulbs sit in a row at y 960 with x 340, 540 and 740; each keeps a reference
        // to the group so that a pick can reach PlayerPickUpGroup.
        for (int i = 0; i < 3; i++)
        {
            var bulb = MakeImage("PreparePointBulb" + i, new Vector2(340 + 200 * i, 960), new Vector2(60, 60), group.transform).gameObject.AddComponent<PreparePointBulb>();
            bulb._Group = group;
            group._Bulbs.Add(bulb);
        }
    }

    public override void Init(WindowName Name)
    {
        base.Init(Name);
        _BackHangUp.onClick.AddListener(BackHangUpGame);
        _TeacherList.onClick.AddListener(OpenTeacherList);
        _Collection.onClick.AddListener(OpenCollection);
        _Help.onClick.AddListener(PopOfficeHelp);
        // OnGuideCompleteAll acts only on completion of the TeacherOffice guide group.
        EventCentre.AddListener<GuideCompleteAllArgs>(GameEventType.GuideCompleteAll,
                OnGuideCompleteAll);
    }
    public override void Open()
    {
        base.Open();
        UpdateItemCollectionProgress();
        _ResultShow.OnOpen();
        _ItemBar.OnOpen();
        
        CheckGuide();
    }
    void OnGuideCompleteAll(GuideCompleteAllArgs args)
    {
        if (args._GuideID == GuideGroupID.TeacherOffice)
        {
            //如果办公室的任务全部完成了，弹出评价我们的窗口
            MonoSingleton<PopWindowManager>.Instance.OpenWindow<Pop_RateUs>(PopWindowName.Pop_RateUs);
        }
    }
    void CheckGuide()
    {
        //如果，办公室总等级小于2（第一位老师是1级）说明玩家时新手
        //那么要对新手引导
        if (Singleton<TeacherCharacterCtrl>.Instance.GetTotalLv() <= 1)
        {
            MonoSingleton<GuideManager>.Instance.StartGuide(GuideGroupID.TeacherOffice);
        }
    }
    public override void Close()
    {
        base.Close();
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        FullBookNoticeUpdate();
        // Added in OnEnable and removed in OnDisable, so the per-second refresh runs only while
        // the window is active.
        EventCentre.AddListener(GameEventType.PerSecond_NoArgs, Persecond);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        EventCentre.RemoveListener(GameEventType.PerSecond_NoArgs, Persecond);
    }
    void Persecond()
    {
        FullBookNoticeUpdate();
    }
    void FullBookNoticeUpdate()
    {
    }



    public void PopOfficeHelp()
    {
        MonoSingleton<PopWindowManager>.Instance.OpenWindow<Pop_OfficeHelp>(PopWindowName.Pop_OfficeHelp);
    }
    public void OpenTeacherList()
    {
        MonoSingleton<PopWindowManager>.Instance
            .OpenWindow<Pop_TeacherList>(PopWindowName.Pop_TeacherList);
    }

    public void BackHangUpGame()
    {
        // Close and the switch to the hang-up view both run inside the transition callback, so the
        // office stays on screen until the transition calls back.
        UIRoot.Instance.ShowTransition(delegate
        {
            Close();
            MonoSingleton<GameViewManager>.Instance
                .OpenWindow<GameView_HangUp>(GameViewName.GameView_HangUp);

        });
    }

    public void OpenCollection()
    {
        MonoSingleton<PopWindowManager>.Instance.OpenWindow<Pop_RecallItems>(PopWindowName.Pop_RecallItems);
    }

    void UdpatePickBulbs()
    {
        // GetMouseButton is true on every frame the button is held, so the group's pickup is
        // called each frame while the pointer stays on a bulb.
        if (Input.GetMouseButton(0))
        {
            var infoList = UIRoot.Instance.MousePointCheck_UGUI();
            for (int i = 0, count = infoList.Count; i < count; i++)
            {
                var pointObj = infoList[i].gameObject;
                // GetComponentInParent searches the hit object and its ancestors, so a hit on a
                // bulb's child graphic also counts; the first hit that has a bulb wins and the
                // rest are skipped.
                var prepairBulb = pointObj.transform.GetComponentInParent<PreparePointBulb>();
                if (null != prepairBulb)
                {
                    prepairBulb._Group.PlayerPickUpGroup();
                    break;
                }
            }
        }
    }

    protected virtual void Update()
    {
        // Bulb picking is polled here on every frame the window is active.
        UdpatePickBulbs();
    }

    void UpdateItemCollectionProgress()
    {
        int totalCount = 0;
        int fullCount = 0;
        // Each entry in _PopList adds to the total, and it also counts as full when
        // IsFullCollection accepts its ID.
        foreach (var item in Singleton<CollectableItemsCtrl>.Instance._PopList)
        {
            totalCount++;
            if (Singleton<CollectableItemsCtrl>.Instance.IsFullCollection(item.ID))
            {
                fullCount++;
            }
        }
        // The count is shown plain only when every item is full; otherwise the full count is
        // tinted red. An empty list gives 0 >= 0 and a plain "0/0".
        if (fullCount >= totalCount)
        {
            _ItemsCollectionProgress.text = string.Format("{0}/{1}", fullCount, totalCount);
        }
        else
        {
            _ItemsCollectionProgress.text = string.Format("<Color=red>{0}</Color>/{1}", fullCount, totalCount);

        }


    }


}
