/// <summary>
/// Implicitly numbered 0 to 5 in the order listed, so NONE is the default value.
/// </summary>
public enum PerLevelIcon_State
{
    /// <summary>
    /// 啥都不显示
    /// </summary>
    NONE,

    /// <summary>
    /// 考验按钮
    /// </summary>
    AdButton,

    /// <summary>
    /// 对勾
    /// </summary>
    Done,

    /// <summary>
    /// 锁定
    /// </summary>
    Locked,

    /// <summary>
    /// 红包
    /// </summary>
    Bonus,

    /// <summary>
    /// 历程会更新提示
    /// </summary>
    PlayNotice,
}
