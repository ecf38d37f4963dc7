/*
 * Runtime reads and writes go through _Dic; Unity's serialization callbacks copy it to _Datas
 * before saving and rebuild it from _Datas after loading, so only _Datas is persisted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Key/value settings, saved as a list and kept as a dictionary.
/// </summary>
[Serializable]
public class GameSettings : ISerializationCallbackReceiver
{
    private Dictionary<string, GameSettingItem> _Dic = new Dictionary<string, GameSettingItem>();
    [SerializeField]
    private List<GameSettingItem> _Datas = new List<GameSettingItem>();

    /// <summary>
    /// Null for a key never set.
    /// </summary>
    public string Get(string key)
    {
        GameSettingItem item;
        _Dic.TryGetValue(key, out item);
        // A key stored with a null value also returns null, so the two cases look alike.
        return item == null ? null : item.Value;
    }

    public void Set(string key, string value)
    {
        // Each Set stores a fresh item, replacing any earlier one for the key.
        _Dic[key] = new GameSettingItem { Key = key, Value = value };
    }

    public void SetString(GameSettingType type, string value)
    {
        Set(type.ToString(), value);
    }

    public void OnBeforeSerialize()
    {
        Utility_DicSerializ<GameSettingItem, string>.Dic2List(_Dic, out _Datas);
    }

    public void OnAfterDeserialize()
    {
        Utility_DicSerializ<GameSettingItem, string>.List2Dic(_Datas, out _Dic, x => x.Key);
    }
}

[Serializable]
public class GameSettingItem
{
    public string Key;
    public string Value;
}
