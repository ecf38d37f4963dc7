using Achieve;

/// <summary>
/// The local data, loaded when the controller is made; each part is saved by its own method.
/// </summary>
public class LocalDataCtrl : Singleton<LocalDataCtrl>
{
    public PlayerData _PlayerData = LocalDataManager.Load<PlayerData>("PlayerData");
    public PlayState _PlayState = LocalDataManager.Load<PlayState>("PlayState");
    public GameSettings _GameSettings = LocalDataManager.Load<GameSettings>("GameSettings");
    public AchieveState _AchieveState = LocalDataManager.Load<AchieveState>("AchieveState");
    private AdPlayDatas _AdPlayDatasLoaded;

    /// <summary>
    /// Loaded when first used: fresh ad data stamps its reset with the clock, and a failed time
    /// check refuses every later save, so it is not read before the ads start.
    /// </summary>
    public AdPlayDatas _AdPlayDatas => _AdPlayDatasLoaded ??= LocalDataManager.Load<AdPlayDatas>("AdPlayDatas");

    public void SavePlayerData()
    {
        LocalDataManager.Save("PlayerData", _PlayerData);
    }

    public void SavePlayState()
    {
        LocalDataManager.Save("PlayState", _PlayState);
    }

    public void SaveSettings()
    {
        LocalDataManager.Save("GameSettings", _GameSettings);
    }

    public void SaveAchieve()
    {
        LocalDataManager.Save("AchieveState", _AchieveState);
    }

    public void SaveAdPlayDatas()
    {
        LocalDataManager.Save("AdPlayDatas", _AdPlayDatas);
    }
}
