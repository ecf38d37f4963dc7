// Stand-in for the TalkingData analytics SDK: each call is logged with its values on one line.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnEvent(string eventId, Dictionary<string, object> eventData)
    {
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
