// Stand-in for the ByteDance (Ocean Engine) tracking adapter: each call is logged with its values on one line.
using UnityEngine;

public static class BDTrackAdapter
{
    public static void InitBDTrack(string accountId, string channelName, bool isDebug)
    {
        Debug.Log($"BDTrackAdapter.InitBDTrack accountId={accountId} channelName={channelName} isDebug={isDebug}");
    }

    public static void registerEvent(string method)
    {
        Debug.Log($"BDTrackAdapter.registerEvent {method}");
    }

    public static void loginEventByMethod(string method)
    {
        Debug.Log($"BDTrackAdapter.loginEventByMethod {method}");
    }

    public static void updateLevelEventWithLevel(int level)
    {
        Debug.Log($"BDTrackAdapter.updateLevelEventWithLevel {level}");
    }
}
