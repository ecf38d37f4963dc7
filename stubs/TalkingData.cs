// Stand-in for the TalkingData analytics SDK: each call is logged with its values on one line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class TalkingDataGA
{
    /// <summary>
    /// Only logs here, whereas the TalkingData SDK starts its session.
    /// </summary>
    public static void OnStart(string appId, string channelId)
    {
        Debug.Log($"TalkingDataGA.OnStart {appId} channel={channelId}");
    }

    /// <summary>
    /// A stable id for this machine.
    /// </summary>
    public static string GetDeviceId()
    {
        // Here the id is the MD5 of the machine name in upper-case hex, the same on each run on
        // one machine, whereas the TalkingData SDK returns the device id it assigns.
        return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName)));
    }

    public static void OnEvent(string eventId, Dictionary<string, object> eventData)
    {
        // Only logs here, whereas the TalkingData SDK sends the event.
        Debug.Log($"TalkingDataGA.OnEvent {eventId} {{{string.Join(", ", eventData.Select(kv => kv.Key + "=" + kv.Value))}}}");
    }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeSuccess(string orderId)
    {
        Debug.Log($"TDGAVirtualCurrency.OnChargeSuccess {orderId}");
    }
}

public class TDGAAccount
{
    private string _AccountId;

    public static TDGAAccount SetAccount(string accountId)
    {
        Debug.Log($"TDGAAccount.SetAccount {accountId}");
        return new TDGAAccount { _AccountId = accountId };
    }

    public void SetAccountType(AccountType type)
    {
        Debug.Log($"TDGAAccount.SetAccountType {_AccountId} {type}");
    }

    public void SetGameServer(string gameServer)
    {
        Debug.Log($"TDGAAccount.SetGameServer {_AccountId} {gameServer}");
    }

    public void SetLevel(int level)
    {
        Debug.Log($"TDGAAccount.SetLevel {_AccountId} {level}");
    }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId)
    {
        Debug.Log($"TDGAMission.OnBegin {missionId}");
    }

    public static void OnCompleted(string missionId)
    {
        Debug.Log($"TDGAMission.OnCompleted {missionId}");
    }

    public static void OnFailed(string missionId, string cause)
    {
        Debug.Log($"TDGAMission.OnFailed {missionId} {cause}");
    }
}
