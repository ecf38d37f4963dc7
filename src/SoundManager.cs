/// <summary>
/// Sound is on unless the ToggleAudio setting is "0".
/// </summary>
public static class SoundManager
{
    public static bool IsOpenSound
    {
        get { return LocalDataCtrl.Instance._GameSettings.Get(GameSettingType.ToggleAudio.ToString()) != "0"; }
    }
}
