using Achieve;
using UnityEngine;

/// <summary>
/// The configs of the gamedatas bundle; Load runs once the bundle is loaded.
/// </summary>
public class LocalConfigsCtrl : Singleton<LocalConfigsCtrl>
{
    public AchieveConfigs _AchieveConfigs;
    public GameConfig _GameConfig = new GameConfig();

    public void Load()
    {
        _AchieveConfigs = AssetBundleManager.Instance.LoadAsset<AchieveConfigs>(AssetBundleNames.gamedatas, "AchieveConfigs");
        Singleton<LanguageManager>.Instance.Load(AssetBundleManager.Instance.LoadAsset<LanguageConfigs>(AssetBundleNames.gamedatas, "LanguageConfigs"));
        Debug.Log("LocalConfigsCtrl: " + (_AchieveConfigs == null ? 0 : _AchieveConfigs._Dic.Count) + " achievements loaded");
    }
}
