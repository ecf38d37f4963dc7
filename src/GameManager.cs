using System.Collections;
using UnityEngine;

/// <summary>
/// The start: sets the modules going in order, then drives the per-frame and per-second events.
/// </summary>
public class GameManager : MonoSingleton<GameManager>
{
    private float _SecondTimer;

    private IEnumerator Start()
    {
        TimeHelp.Instance.Init();
        AssetBundleManager.Instance.Init();
        AssetBundleManager.Instance.LoadAssetBundleAsync(AssetBundleNames.gamedatas.ToString());
        while (AssetBundleManager.Instance.IsLoadAseetBundle)
        {
            yield return null;
        }
        LocalConfigsCtrl.Instance.Load();
        // The statistics listen before the first save data is read, so they hear its load errors.
        GameDataManager.Init();
        EVVANOR.AdManager.Instance.Init();
        AdPlayManager.Instance.Init();
        // UIRoot builds its own children when it is made.
        var uiRoot = UIRoot.Instance;
        GuideSystem.GuideManager.Instance.Init();
        Achieve.AchieveCtrl.Instance.Init();
        GuideSystem.HandTipCtrl.Instance.Init();
        RiddleCtrl.Instance.Init();
        yield return null;
        Debug.Log("GameManager: modules inited");
        EventCentre.Broadcast(GameEventType.OnModulesInited_NoArgs);
        GameViewManager.Instance.OpenWindow<GameView_HangUp>(GameViewName.GameView_HangUp);
    }

    private void Update()
    {
        EventCentre.Broadcast(GameEventType.PerFrame_NoArgs);
        _SecondTimer += Time.deltaTime;
        if (_SecondTimer >= 1)
        {
            _SecondTimer -= 1;
            EventCentre.Broadcast(GameEventType.PerSecond_NoArgs);
        }
    }
}
