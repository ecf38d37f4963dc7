/*
 * Five save parts, each read through LocalDataManager under a fixed string key and written back
 * under the same key by its matching Save method.
 */
using Achieve;

/// <summary>
/// The local data, loaded when the controller is made; each part is saved by its own method.
/// </summary>
public class LocalDataCtrl : Singleton<LocalDataCtrl>
{
    /// <summary>
    /// Initializers run in declaration order the first time the singleton is made, so all five
    /// parts load at that moment.
    /// </summary>
    public AdPlayDatas _AdPlayDatas = LocalDataManager.Load<AdPlayDatas>("AdPlayDatas");
    public PlayerData _PlayerData = LocalDataManager.Load<PlayerData>("PlayerData");
    public PlayState _PlayState = LocalDataManager.Load<PlayState>("PlayState");
    public GameSettings _GameSettings = LocalDataManager.Load<GameSettings>("GameSettings");
    public AchieveState _AchieveState = LocalDataManager.Load<AchieveState>("AchieveState");

    /// <summary>
    /// Writes only this part; the others keep their last saved state.
    /// </summary>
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
