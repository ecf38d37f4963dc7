/// <summary>
/// Other is 0, the value an unset setting holds.
/// </summary>
public enum GameSettingType
{
    /// <summary>
    /// 其他设置
    /// </summary>
    Other,
    /// <summary>
    /// 声音
    /// </summary>
    ToggleAudio,
    /// <summary>
    /// 服务器时间
    /// </summary>
    ServerTime,
    /// <summary>
    /// 版本号
    /// </summary>
    VersionCode,
}
