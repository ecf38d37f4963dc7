/// <summary>
/// Values run 0 to 4 in the order listed; inserting a member shifts the number of every later one.
/// </summary>
public enum AssetBundleNames
{
    /// <summary>
    /// 游戏数据打包
    /// </summary>
    gamedatas = 0,

    /// <summary>
    /// 纹理打包
    /// </summary>
    textures,

    /// <summary>
    /// 音乐音效的打包
    /// </summary>
    sounds,

    /// <summary>
    /// 其余类型杂项
    /// </summary>
    others,

    prefabs,
}
