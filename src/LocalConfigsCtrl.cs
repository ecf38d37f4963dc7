using System.Collections.Generic;
using Achieve;
using Collection;
using UnityEngine;

/// <summary>
/// The configs of the gamedatas bundle; Load runs once the bundle is loaded and hands the
/// collectable items to CollectableItemsCtrl.
/// </summary>
public class LocalConfigsCtrl : Singleton<LocalConfigsCtrl>
{
    public AchieveConfigs _AchieveConfigs;
    public GameConfig _GameConfig = new GameConfig();

    public void Load()
    {
        _AchieveConfigs = AssetBundleManager.Instance.LoadAsset<AchieveConfigs>(AssetBundleNames.gamedatas, "AchieveConfigs");
        var items = AssetBundleManager.Instance.LoadAsset<CollectableItemConfigs>(AssetBundleNames.gamedatas, "CollectableItemConfigs");
        Singleton<CollectableItemsCtrl>.Instance._PopList = new List<CollectableItemConfig>(items._Dic.Values);
        Singleton<LanguageManager>.Instance.Load(AssetBundleManager.Instance.LoadAsset<LanguageConfigs>(AssetBundleNames.gamedatas, "LanguageConfigs"));
        Debug.Log("LocalConfigsCtrl: " + (_AchieveConfigs == null ? 0 : _AchieveConfigs._Dic.Count) + " achievements loaded");
    }
}
