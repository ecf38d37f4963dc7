using System.Collections.Generic;

/// <summary>
/// Sends the game's statistics events to TalkingData, their ids turned into text through the language table.
/// </summary>
public static class GA_Helper
{
    /// <summary>
    /// One entry of an event: a key id and a value id, each formatted with its values where given.
    /// </summary>
    public class GA_Struct
    {
        public string _Key;
        public string[] _KeyArgs;
        public string _Value;
        public string[] _ValueArgs;

        public GA_Struct(string key, string value) : this(key, null, value, null)
        {
        }

        public GA_Struct(string key, int value) : this(key, null, value.ToString(), null)
        {
        }

        public GA_Struct(string keyFormat, string[] keyArgs, int value, string[] valueArgs) : this(keyFormat, keyArgs, value.ToString(), valueArgs)
        {
        }

        public GA_Struct(string keyFormat, string[] keyArgs, string valueFormat, string[] valueArgs)
        {
            _Key = keyFormat;
            _KeyArgs = keyArgs;
            _Value = valueFormat;
            _ValueArgs = valueArgs;
        }
    }

    public static void Send_GAEvent(string eventID, List<GA_Struct> datas)
    {
        var eventData = new Dictionary<string, object>();
        foreach (var data in datas)
        {
            eventData[Format(data._Key, data._KeyArgs)] = Format(data._Value, data._ValueArgs);
        }
        TalkingDataGA.OnEvent(eventID.ToLanguage(), eventData);
    }

    public static void ChargeSuccess(string orderID, PlayRewardArgs args)
    {
        TDGAVirtualCurrency.OnChargeSuccess(orderID);
    }

    private static string Format(string id, string[] values)
    {
        string text = id.ToLanguage();
        if (values == null)
        {
            return text;
        }
        return string.Format(text, values);
    }
}
