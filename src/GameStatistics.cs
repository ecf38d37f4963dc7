/*
 * Listens for game events on EventCentre and turns them into analytics calls: TalkingData for the
 * account, level and missions, BDTrack on iOS builds, and GA_Helper custom events. Init must run
 * once before anything else. It registers every handler, starts the SDKs, and then reports the
 * player's current level, which it reads from RiddleCtrl, so that data must already be loaded. The
 * only state the class keeps is the TalkingData account, which is created during Init and later
 * used by UpdateLevel. Some handlers also change RiddleCtrl and LocalDataCtrl play state and save
 * it, so these listeners affect gameplay progress as well as reporting.
 */
using System.Collections.Generic;
using AnswerGameSystem;
using GuideSystem;
using EVVANOR;
using UnityEngine;

public class GameStatistics {
    /// <summary>
    /// TalkingData account created in InitTalkingData. It stays null until then, so UpdateLevel
    /// depends on InitTalkingData having run first.
    /// </summary>
    TDGAAccount account;

    /// <summary>
    /// Order matters. Listeners are registered first, then the SDKs are started, and the initial
    /// UpdateLevel comes last because it needs the account that InitTalkingData creates.
    /// </summary>
    public void Init() {
        AddListener();

        InitTalkingData();
        InitGaIOS();
        InitGDT();

        // 游戏存档加载完后 先初始化统计
        UpdateLevel(Singleton<RiddleCtrl>.Instance.GetLastUnlockLevelID());
    }

    /// <summary>
    /// Starts TalkingData with the channel ID as a string, then uses the SDK's device ID as an
    /// anonymous account ID. The app version goes into the account's game server field, so reports
    /// can be split by build.
    /// </summary>
    void InitTalkingData() {
        string channel = ChannelString.GetChannelID().ToString();
        string version = Application.version;
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", channel);
        string deviceId = TalkingDataGA.GetDeviceId();
        account = TDGAAccount.SetAccount(deviceId);
        account.SetAccountType(AccountType.ANONYMOUS);
        account.SetGameServer(version);
        Debug.Log("GA Init Complete");
    }

    /// <summary>
    /// With the Conditional attribute, calls to InitGaIOS are removed at compile time unless
    /// UNITY_IOS is defined, so on other platforms Init skips it entirely.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_IOS")]
    void InitGaIOS() {
        Debug.Log("iOS 数说 初始化");
        BDTrackAdapter.InitBDTrack(
            accountId: "YOUR_BDTRACK_ACCOUNT_ID",
            channelName: "banzhuren",
            isDebug: false // 是否debug模式
        );

        // The register event is scheduled 0.5 seconds later through CoroutineManager. The login
        // event just below runs right away, so login is sent before register.
        CoroutineManager.Instance.DelayStart(0.5f, () => {
            BDTrackAdapter.registerEvent("cn_teacher"); // 激活->注册（上传idfa）
        });


        BDTrackAdapter.loginEventByMethod("teacher_login"); // 登录
    }

    void InitGDT() {
    }

    /// <summary>
    /// Handlers for events named with the _NoArgs suffix use the non-generic AddListener overload.
    /// All the others receive a typed args object.
    /// </summary>
    void AddListener() {
        // level 战斗
        EventCentre.AddListener(GameEventType.OnEnterHangUpGame_NoArgs, OnEnterHangUpGame);
        EventCentre.AddListener(GameEventType.OnRiddleStepComplete_NoArgs, OnRiddleStepComplete);
        EventCentre.AddListener(GameEventType.OnRiddleStepFail_NoArgs, OnRiddleStepFail);
        EventCentre.AddListener(GameEventType.OnCompleteRiddleGame_NoArgs, OnCompleteRiddleGame);
        EventCentre.AddListener(GameEventType.OnEducateSuc_NoArgs, OnEducateSuc);
        EventCentre.AddListener(GameEventType.OnGetAnswerBonus_NoArgs, OnGetAnswerBonus);

        // level
        EventCentre.AddListener<OnEnterRiddleGameArgs>(GameEventType.OnEnterRiddleGame, OnEnterRiddleGame);
        EventCentre.AddListener<PlayRewardArgs>(GameEventType.PlayRewardSuc, OnPlayRewardSuc);
        EventCentre.AddListener<OnEducateFailArgs>(GameEventType.OnEducateFail, OnEducateFail);
        EventCentre.AddListener<OnAllRightSelectArgs>(GameEventType.OnAllRightSelect, OnAllRightSelect);
        EventCentre.AddListener<OnItemLvUpArgs>(GameEventType.OnItemLvUp, OnItemLvUp);
        EventCentre.AddListener<AD_ItemLevelUpContinueArgs>(GameEventType.AD_ItemLevelUpContinue,
            AD_ItemLevelUpContinue);
        EventCentre.AddListener<PayHintArgs>(GameEventType.PayHint, PayHint);
        EventCentre.AddListener<OnGetADHintArgs>(GameEventType.OnGetADHint, OnGetADHint);
        EventCentre.AddListener<OnSignSucArgs>(GameEventType.OnSignSuc, OnSignSuc);
        EventCentre.AddListener<OnGetHpInShopArgs>(GameEventType.OnGetHpInShop, OnGetHpInShop);
        EventCentre.AddListener<OnNoticeGetHPInShopArgs>(GameEventType.OnNoticeGetHPInShop, OnNoticeGetHPInShop);
        EventCentre.AddListener<AD_MonthTestArgs>(GameEventType.AD_MonthTest, AD_MonthTest);
        EventCentre.AddListener<AD_FinalTestArgs>(GameEventType.AD_FinalTest, AD_FinalTest);
        EventCentre.AddListener<AD_OffLineArgs>(GameEventType.AD_OffLine, AD_OffLine);
        EventCentre.AddListener<EducateBonusArgs>(GameEventType.EducateBonusHP, EducateBonusHP);
        EventCentre.AddListener<AD_UnlockLevel>(GameEventType.AD_UnlockLevel, AD_UnlockLevel);

        // answer
        EventCentre.AddListener<AnswerStartPlayArgs>(GameEventType.AnswerStartPlay, AnswerStartPlay);

        // character
        EventCentre.AddListener<OnCharacterLevelUpFirstArgs>(GameEventType.OnCharacterLevelUpFirst,
            OnCharacterLevelUpFirst);

        EventCentre.AddListener<OnCharacterLevelUpArgs>(GameEventType.OnCharacterLevelUp,
            OnCharacterLevelUp);
        EventCentre.AddListener<OnMissionCompleteArgs>(GameEventType.OnMissionComplete, OnMissionComplete);
        EventCentre.AddListener<AnswerContinueArgs>(GameEventType.AnswerContinue, AnswerContinue);
        EventCentre.AddListener<PopNotificationCloseArgs>(GameEventType.PopNotificationClose, PopNotificationClose);
        EventCentre.AddListener<AchieveGetBonusArgs>(GameEventType.AchieveGetBonus, AchieveGetBonus);
        EventCentre.AddListener<OnClickNotificationArgs>(GameEventType.OnClickNotification, OnClickNotification);

        // Uses the same PlayRewardArgs type as PlayRewardSuc. Both handlers forward the same
        // format fields but under different event IDs.
        EventCentre.AddListener<PlayRewardArgs>(GameEventType.RewardNotFill, RewardNotFill);

        EventCentre.AddListener<SaveErrorArgs>(GameEventType.SaveError, SaveError);
        EventCentre.AddListener<LoadErrorArgs>(GameEventType.LoadError, LoadError);

        EventCentre.AddListener<OnChooseRateUsButtonArgs>(GameEventType.OnChooseRateUsButton, OnChooseRateUsButton);

        // 引导触发所有引导结束
        EventCentre.AddListener<GuideCompleteAllArgs>(GameEventType.GuideCompleteAll, GuideCompleteAll);

        // 教师升级
        EventCentre.AddListener<OnTeacherLevelUpArgs>(GameEventType.OnTeacherLevelUp, OnTeacherLevelUp);

        // 进入采矿游戏
        EventCentre.AddListener<OnEnterExcavateGameArgs>(GameEventType.OnEnterExcavateGame, OnEnterExcavateGame);
        EventCentre.AddListener<TeacherProfessionalUpArgs>(GameEventType.TeacherProfessionalUp, TeacherProfessionalUp);

        // 领取礼券
        EventCentre.AddListener<OnGetRiddleGiftArgs>(GameEventType.OnGetRiddleGift, OnGetRiddleGift);

        // 遗迹探险X步 使用钥匙给提示
        EventCentre.AddListener<OnUseKeyForHintArgs>(GameEventType.OnUseKeyForHint, OnUseKeyForHint);
    }

    /// <summary>
    /// Turns a level ID into a level number counted from 1000 and limits it to the range 0 to 1000.
    /// For example, 1005 gives 5, 999 gives 0 and 2500 gives 1000. The same number is sent to the
    /// TalkingData account and to BDTrack.
    /// </summary>
    void UpdateLevel(int levelID) {
        levelID = Mathf.Clamp(levelID - 1000, 0, 1000);
        account.SetLevel(levelID);
        BDTrackAdapter.updateLevelEventWithLevel(levelID);
    }

    /// <summary>
    /// Forwards the value format ID and its format values exactly as the event supplies them. No
    /// key arguments are passed.
    /// </summary>
    void OnPlayRewardSuc(PlayRewardArgs args) {
        GA_Helper.Send_GAEvent("GA.1001.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1001.EventKey", null, args._EventValueID_Format, args._EventValueID_FormatValue),
        });
    }

    void OnEnterRiddleGame(OnEnterRiddleGameArgs args) {
        // Starts a TalkingData mission named by the level ID string. OnRiddleStepFail and
        // OnCompleteRiddleGame later close it using the level state's ID string, so the two IDs
        // have to match for the SDK to pair them.
        TDGAMission.OnBegin(args._EnterLevelID.ToString());
    }

    /// <summary>
    /// Advances the current level's step progress and saves it right away, so the progress
    /// persists. If this listener is removed, PlayProgress stops advancing for the whole game.
    /// </summary>
    void OnRiddleStepComplete() {
        var riddleLevelState = Singleton<RiddleCtrl>.Instance._CurrentRiddleData._RiddleLevelState;
        ++riddleLevelState.PlayProgress;

        Singleton<LocalDataCtrl>.Instance.SavePlayState();
    }

    void OnRiddleStepFail() {
        var riddleLevelState = Singleton<RiddleCtrl>.Instance._CurrentRiddleData._RiddleLevelState;

        // PlayProgress goes up only in OnRiddleStepComplete, so the value in this failure reason
        // is the number of steps finished before this failure.
        TDGAMission.OnFailed(riddleLevelState.ID.ToString(),
            $"当前步骤序号:{riddleLevelState.PlayProgress}");

        GA_Helper.Send_GAEvent("GA.1002.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1002.EventKey", null, "GA.1002.EventValue",
                new string[] { riddleLevelState.ID.ToString(), riddleLevelState.PlayProgress.ToString() }),
        });
    }

    void OnCompleteRiddleGame() {
        var riddleLevelState = Singleton<RiddleCtrl>.Instance._CurrentRiddleData._RiddleLevelState;
        // The level is reported only when the next ID is at least the last unlocked ID, so
        // replaying an earlier level never lowers it. For example, with 1010 unlocked, finishing
        // 1003 gives 1004, which is skipped. Finishing 1010 gives 1011, and UpdateLevel reports
        // 11.
        var nextLevelID = Singleton<RiddleCtrl>.Instance._CurrentRiddleData.ID + 1;
        if (nextLevelID >= Singleton<RiddleCtrl>.Instance.GetLastUnlockLevelID()) {
            UpdateLevel(nextLevelID);
        }

        // Closes the mission that OnEnterRiddleGame opened for this level ID.
        TDGAMission.OnCompleted(riddleLevelState.ID.ToString());
    }

    /// <summary>
    /// The two-argument GA_Struct form pairs a key ID with one value ID, chosen here by whether the
    /// player moves on to the next level.
    /// </summary>
    void OnAllRightSelect(OnAllRightSelectArgs args) {
        GA_Helper.Send_GAEvent("GA.1003.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1003.EventKey", (args.isNextLevel ? "GA.1003.EventValue.1001.A" : "GA.1003.EventValue.1001.B"))
        });
    }

    /// <summary>
    /// Only counts hang-up game entries in the saved play state and saves it. No analytics event is
    /// sent.
    /// </summary>
    void OnEnterHangUpGame() {
        var playState = Singleton<LocalDataCtrl>.Instance._PlayState;
        playState.PlayHangupStates.EnterHangUpGameTimes++;
        Singleton<LocalDataCtrl>.Instance.SavePlayState();
    }

    /// <summary>
    /// Increments the success count on the current level state. Unlike OnRiddleStepComplete, it
    /// does not call SavePlayState itself.
    /// </summary>
    void OnEducateSuc() {
        var playData = Singleton<RiddleCtrl>.Instance._CurrentRiddleData;
        playData._RiddleLevelState.EducateSucCount++;
    }

    /// <summary>
    /// Shares event ID 1003 with OnAllRightSelect and EducateBonusHP. The value ID's middle group
    /// (1001, 1002, 1003) tells the three sources apart.
    /// </summary>
    void OnEducateFail(OnEducateFailArgs args) {
        GA_Helper.Send_GAEvent("GA.1003.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1003.EventKey", (args.selectGiveup?"GA.1003.EventValue.1002.A":"GA.1003.EventValue.1002.B"))
        });
    }

    void OnItemLvUp(OnItemLvUpArgs args) {
        // Four-argument form: the key ID is formatted with the item ID, and the value ID is
        // formatted with the item level.
        GA_Helper.Send_GAEvent("GA.1004.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1004.EventKey", new string[] {args.itemID}, "GA.1004.EventValue", new string[]{args.itemLv}),
        });
    }

    void AD_ItemLevelUpContinue(AD_ItemLevelUpContinueArgs args) {
        GA_Helper.Send_GAEvent("GA.1005.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1005.EventKey", (args.isAdBonus?"GA.1005.EventValue.A":"GA.1005.EventValue.B"))
        });
    }

    /// <summary>
    /// Marks the current step as having a paid hint and saves it before reporting. The report uses
    /// event ID 1002, like OnRiddleStepFail, but with a different key ID.
    /// </summary>
    void PayHint(PayHintArgs args) {
        Singleton<RiddleCtrl>.Instance._CurrentRiddleData._RiddleLevelState.CurStep.HasPayHint = true;
        Singleton<LocalDataCtrl>.Instance.SavePlayState();

        GA_Helper.Send_GAEvent("GA.1002.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1002.EventKey.1002", null, "GA.1002.EventValue", new string[]{args.leveID, args.step}),
        });
    }

    /// <summary>
    /// LevelID and Progress are converted to strings because the value format arguments are a
    /// string array.
    /// </summary>
    void OnGetADHint(OnGetADHintArgs args) {
        GA_Helper.Send_GAEvent("GA.1006.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1006.EventKey", null, "GA.1006.EventValue", new string[]{
                args.LevelID.ToString(),
                args.Progress.ToString()
            }),
        });
    }

    void OnSignSuc(OnSignSucArgs args) {
        GA_Helper.Send_GAEvent("GA.1007.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1007.EventKey", (args.isAdBonus?"GA.1007.EventValue.1001.A":"GA.1007.EventValue.1001.B"))
        });
    }

    void OnGetHpInShop(OnGetHpInShopArgs args) {
    }

    void OnNoticeGetHPInShop(OnNoticeGetHPInShopArgs args) {
    }

    void AD_MonthTest(AD_MonthTestArgs args) {
        GA_Helper.Send_GAEvent("GA.1008.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1008.EventKey", (args.isAdBonus?"GA.1008.EventValue.1001.A":"GA.1008.EventValue.1001.B"))
        });
    }

    void AD_FinalTest(AD_FinalTestArgs args) {
        GA_Helper.Send_GAEvent("GA.1009.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1009.EventKey", (args.isAdBonus?"GA.1009.EventValue.1001.A":"GA.1009.EventValue.1001.B"))
        });
    }

    void AD_OffLine(AD_OffLineArgs args) {
        GA_Helper.Send_GAEvent("GA.1010.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1010.EventKey", (args.isAdBonus?"GA.1010.EventValue.1001.A":"GA.1010.EventValue.1001.B"))
        });
    }

    void EducateBonusHP(EducateBonusArgs args) {
        GA_Helper.Send_GAEvent("GA.1003.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1003.EventKey", (args.isAdBonus?"GA.1003.EventValue.1003.A":"GA.1003.EventValue.1003.B"))
        });
    }

    /// <summary>
    /// Passes LevelID straight through as the value of the two-argument form.
    /// </summary>
    void AD_UnlockLevel(AD_UnlockLevel args) {
        GA_Helper.Send_GAEvent("GA.1011.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1011.EventKey", args.LevelID)
        });
    }
    
    /// <summary>
    /// Goes through every entry in the answer game statistics. Complete entries are counted. Each
    /// entry answered wrongly sends one 1012 event with its question and shown answer. If ads were
    /// watched for it, a second 1012 event with its order follows. After the loop, one 1013 event
    /// reports the complete count. For example, three entries, two of them complete and one wrong
    /// with WatchAdTimes 2, give two 1012 events and a 1013 event of 2. An empty dictionary sends
    /// only 1013 with 0.
    /// </summary>
    void OnGetAnswerBonus() {
        var dict = Singleton<AnswerGameCtrl>.Instance._AnswerStatistics;
        var completeCount = 0;
        foreach (var kv in dict) {
            var state = kv.Value;
            if (state.IsComplete) {
                completeCount++;
            }

            // This check does not depend on IsComplete, so an entry can be counted as complete and
            // also reported as wrong.
            if (!state.AnswerChooseRight) {
                GA_Helper.Send_GAEvent("GA.1012.EventID", new List<GA_Helper.GA_Struct>() {
                    new GA_Helper.GA_Struct("GA.1012.EventKey.1001", null, "GA.1012.EventValue.1001",
                        new string[] { state.QuestionID, state.ShownAnswerID })
                });

                if (state.WatchAdTimes > 0) {
                    GA_Helper.Send_GAEvent("GA.1012.EventID", new List<GA_Helper.GA_Struct>() {
                        new GA_Helper.GA_Struct("GA.1012.EventKey.1002", state.Order)
                    });
                }
            }
        }

        GA_Helper.Send_GAEvent("GA.1013.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1013.EventKey.1001", completeCount)
        });
    }

    /// <summary>
    /// Reports how many times the answer game has been played today, as given by the event.
    /// </summary>
    void AnswerStartPlay(AnswerStartPlayArgs args) {
        GA_Helper.Send_GAEvent("GA.1014.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1014.EventKey.1001", args.TodayPlayTimes)
        });
    }
    
    void OnCharacterLevelUpFirst(OnCharacterLevelUpFirstArgs args) {
        GA_Helper.Send_GAEvent("GA.1015.EventID", new List<GA_Helper.GA_Struct>() {
            new GA_Helper.GA_Struct("GA.1015.EventKey.1001", null, "GA.1015.EventValue.1001", new string[] {args.character.NameID, args.character.ID})
        });
    }
    
    /// <summary>
    /// The key is the format string "{0}={1}", filled with the character's NameID and ID. The value
    /// is the character's level, and no value format arguments are given.
    /// </summary>
    void OnCharacterLevelUp(OnCharacterLevelUpArgs args) {
        GA_Helper.Send_GAEvent("GA.1016.EventID", new List<GA_Helper.GA_Struct>(){ 
            new GA_Helper.GA_Struct("{0}={1}", new string[] { args.characterConfig.NameID, args.characterConfig.ID }, args.characterData.Level, null)
        });
    }
    
    /// <summary>
    /// Reports the completed mission by its config AliasID.
    /// </summary>
    void OnMissionComplete(OnMissionCompleteArgs args) {
        GA_Helper.Send_GAEvent("GA.1017.EventID", new List<GA_Helper.GA_Struct>(){ 
            new GA_Helper.GA_Struct("GA.1017.EventKey.1001", args._Info._Config.AliasID)
        });
    }

    void AnswerContinue(AnswerContinueArgs args) {
    }

    /// <summary>
    /// Always sends one event whose value shows whether the popup opened on its own (A or B). Each
    /// true flag below then adds one more event under the same key. For example, clickedNotifi and
    /// openNotiAndGetBonus both true give three events in total.
    /// </summary>
    void PopNotificationClose(PopNotificationCloseArgs args) {
        GA_Helper.Send_GAEvent("GA.1018.EventID", new List<GA_Helper.GA_Struct>(){ 
            new GA_Helper.GA_Struct("GA.1018.EventKey.1001", (args.popInitiativeOpen ? "GA.1018.EventValue.1001.A" : "GA.1018.EventValue.1001.B"))
        });
        if (args.clickedNotifi) {
            GA_Helper.Send_GAEvent("GA.1018.EventID", new List<GA_Helper.GA_Struct>(){ 
                new GA_Helper.GA_Struct("GA.1018.EventKey.1001", ("GA.1018.EventValue.1002"))
            });
        }

        if (args.popInitiativeClose) {
            GA_Helper.Send_GAEvent("GA.1018.EventID", new List<GA_Helper.GA_Struct>(){ 
                new GA_Helper.GA_Struct("GA.1018.EventKey.1001", ("GA.1018.EventValue.1003"))
            });
        }

        if (args.openNotiAndGetBonus) {
            GA_Helper.Send_GAEvent("GA.1018.EventID", new List<GA_Helper.GA_Struct>(){ 
                new GA_Helper.GA_Struct("GA.1018.EventKey.1001", ("GA.1018.EventValue.1004"))
            });
            
        }
    }

    /// <summary>
    /// Identifies the achievement by its config NameID and its ID.
    /// </summary>
    void AchieveGetBonus(AchieveGetBonusArgs args) {
        GA_Helper.Send_GAEvent("GA.1019.EventID", new List<GA_Helper.GA_Struct>(){ 
            new GA_Helper.GA_Struct("GA.1019.EventKey.1001", null, "GA.1019.EventValue.1001", new string[]{args._CompletedAchieve._AchieveConfig.NameID, args._CompletedAchieve.ID})
        });
    }

    /// <summary>
    /// Sends the notification type as its enum name from ToString.
    /// </summary>
    void OnClickNotification(OnClickNotificationArgs args) {
        GA_Helper.Send_GAEvent("GA.1020.EventID", new List<GA_Helper.GA_Struct>(){ 
            new GA_Helper.GA_Struct("GA.1020.EventKey.1001", args._Type.ToString())
        });
    }

    void RewardNotFill(PlayRewardArgs args) {
        GA_Helper.Send_GAEvent("GA.1021.EventID", new List<GA_Helper.GA_Struct>(){ 
            new GA_Helper.GA_Struct("GA.1021.EventKey.1001", null, args._EventValueID_Format, args._EventValueID_FormatValue)
        });
    }

    /// <summary>
    /// LoadError and SaveError share event ID 1022 and key 1001. They differ only in value 1001 or
    /// 1002, and neither reads its args.
    /// </summary>
    void LoadError(LoadErrorArgs args) {
        GA_Helper.Send_GAEvent("GA.1022.EventID", new List<GA_Helper.GA_Struct>(){ 
            new GA_Helper.GA_Struct("GA.1022.EventKey.1001", "GA.1022.EventValue.1001")
        });
    }

    void SaveError(SaveErrorArgs args) {
        GA_Helper.Send_GAEvent("GA.1022.EventID", new List<GA_Helper.GA_Struct>(){ 
            new GA_Helper.GA_Struct("GA.1022.EventKey.1001", "GA.1022.EventValue.1002")
        });
    }

    /// <summary>
    /// From here on the IDs are separated by underscores instead of dots. Any button type other
    /// than these three sends nothing.
    /// </summary>
    void OnChooseRateUsButton(OnChooseRateUsButtonArgs args) {
        switch (args._Type) {
            case OnChooseRateUsButtonType.Rate:
                GA_Helper.Send_GAEvent("GA_1023_EventID", new List<GA_Helper.GA_Struct>(){ 
                    new GA_Helper.GA_Struct("GA_1023_EventKey", ("GA_1023_EventValue_1001"))
                });
                break;
            case OnChooseRateUsButtonType.Complain:
                GA_Helper.Send_GAEvent("GA_1023_EventID", new List<GA_Helper.GA_Struct>(){ 
                    new GA_Helper.GA_Struct("GA_1023_EventKey", ("GA_1023_EventValue_1002"))
                });
                break;
            case OnChooseRateUsButtonType.Close:
                GA_Helper.Send_GAEvent("GA_1023_EventID", new List<GA_Helper.GA_Struct>(){ 
                    new GA_Helper.GA_Struct("GA_1023_EventKey", ("GA_1023_EventValue_1003"))
                });
                break;
        }
    }

    /// <summary>
    /// Guide groups not listed here send nothing. The TeacherOffice case also starts the teacher
    /// profession mission chain.
    /// </summary>
    void GuideCompleteAll(GuideCompleteAllArgs args) {
        switch (args._GuideID) {
            case GuideGroupID.Riddle:
                GA_Helper.Send_GAEvent("GA_1024_EventID", new List<GA_Helper.GA_Struct>(){ 
                    new GA_Helper.GA_Struct("GA_1024_EventKey", ("GA_1024_EventValue_1001"))
                });
                break;
            case GuideGroupID.HangUpGame:
                GA_Helper.Send_GAEvent("GA_1024_EventID", new List<GA_Helper.GA_Struct>(){ 
                    new GA_Helper.GA_Struct("GA_1024_EventKey", ("GA_1024_EventValue_1002"))
                });
                break;
            case GuideGroupID.TeacherOffice:
                GA_Helper.Send_GAEvent("GA_1024_EventID", new List<GA_Helper.GA_Struct>(){ 
                    new GA_Helper.GA_Struct("GA_1024_EventKey", ("GA_1024_EventValue_1003"))
                });
                SendTeacherProfLevel0();
                break;
            case GuideGroupID.AnswerGame:
                GA_Helper.Send_GAEvent("GA_1024_EventID", new List<GA_Helper.GA_Struct>(){ 
                    new GA_Helper.GA_Struct("GA_1024_EventKey", ("GA_1024_EventValue_1004"))
                });
                break;
        }
    }

    /// <summary>
    /// The Format2 value ID takes two arguments: the teacher ID and the current level as a string.
    /// </summary>
    void OnTeacherLevelUp(OnTeacherLevelUpArgs args) {
        GA_Helper.Send_GAEvent("GA_1025_EventID", new List<GA_Helper.GA_Struct>(){ 
            new GA_Helper.GA_Struct("GA_1025_EventKey", null, "GA_1025_EventValue_1001_Format2", new string[]{args.TeacherID, args.CurLevel.ToString()})
        });
    }

    void OnEnterExcavateGame(OnEnterExcavateGameArgs args) {
        GA_Helper.Send_GAEvent("GA_1026_EventID", new List<GA_Helper.GA_Struct>(){ 
            new GA_Helper.GA_Struct("GA_1026_EventKey", ("GA_1026_EventValue_1001"))
        });
    }

    /// <summary>
    /// Reports the starting profession level and begins the first TalkingData mission of the chain
    /// that TeacherProfessionalUp moves along.
    /// </summary>
    void SendTeacherProfLevel0() {
        GA_Helper.Send_GAEvent("GA_1027_EventID", new List<GA_Helper.GA_Struct>(){ 
            new GA_Helper.GA_Struct("GA_1027_EventKey", ("GA_1027_EventValue_1001"))
        });

        TDGAMission.OnBegin("实习教师");
    }

    void TeacherProfessionalUp(TeacherProfessionalUpArgs args) {
        // Each case n reports value 1001 + n, completes the mission begun at level n - 1 and
        // begins the mission for level n. The mission names must match those in the previous case
        // and in SendTeacherProfLevel0. Values outside 1 to 5 send nothing.
        switch (args.curPlv) {
            case 1:
                GA_Helper.Send_GAEvent("GA_1027_EventID", new List<GA_Helper.GA_Struct>(){
                    new GA_Helper.GA_Struct("GA_1027_EventKey", ("GA_1027_EventValue_1002"))
                });

                TDGAMission.OnCompleted("实习教师");
                TDGAMission.OnBegin("三级教师");
                break;
            case 2:
                GA_Helper.Send_GAEvent("GA_1027_EventID", new List<GA_Helper.GA_Struct>(){
                    new GA_Helper.GA_Struct("GA_1027_EventKey", ("GA_1027_EventValue_1003"))
                });

                TDGAMission.OnCompleted("三级教师");
                TDGAMission.OnBegin("二级教师");
                break;
            case 3:
                GA_Helper.Send_GAEvent("GA_1027_EventID", new List<GA_Helper.GA_Struct>(){
                    new GA_Helper.GA_Struct("GA_1027_EventKey", ("GA_1027_EventValue_1004"))
                });

                TDGAMission.OnCompleted("二级教师");
                TDGAMission.OnBegin("一级教师");
                break;
            case 4:
                GA_Helper.Send_GAEvent("GA_1027_EventID", new List<GA_Helper.GA_Struct>(){
                    new GA_Helper.GA_Struct("GA_1027_EventKey", ("GA_1027_EventValue_1005"))
                });

                TDGAMission.OnCompleted("一级教师");
                TDGAMission.OnBegin("高级教师");
                break;
            case 5:
                GA_Helper.Send_GAEvent("GA_1027_EventID", new List<GA_Helper.GA_Struct>(){
                    new GA_Helper.GA_Struct("GA_1027_EventKey", ("GA_1027_EventValue_1006"))
                });

                TDGAMission.OnCompleted("高级教师");
                TDGAMission.OnBegin("王牌教师");
                break;
        }
    }

    /// <summary>
    /// IsClaim chooses between two key IDs, and the value is the level ID in both cases.
    /// </summary>
    void OnGetRiddleGift(OnGetRiddleGiftArgs args) {
        GA_Helper.Send_GAEvent("GA_1028_EventID", new List<GA_Helper.GA_Struct>(){ 
            new GA_Helper.GA_Struct(args.IsClaim ? "GA_1028_EventKey_1" : "GA_1028_EventKey_2", (args.LevelID)),
        });
    }

    /// <summary>
    /// The value joins LevelID and Order with an underscore. For example, level 12 and order 3 give
    /// "12_3".
    /// </summary>
    void OnUseKeyForHint(OnUseKeyForHintArgs args) {
        GA_Helper.Send_GAEvent("GA_1029_EventID", new List<GA_Helper.GA_Struct>(){ 
            new GA_Helper.GA_Struct("GA_1029_EventKey", (args.LevelID + "_" + args.Order))
        });
    }
}
