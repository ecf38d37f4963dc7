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
        AssetBundleManager.Instance.Init();
        yield return null;
        Debug.Log("GameManager: modules inited");
        EventCentre.Broadcast(GameEventType.OnModulesInited_NoArgs);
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
