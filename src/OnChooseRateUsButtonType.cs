/// <summary>
/// Rate is 0, so a value that was never set reads as Rate.
/// </summary>
public enum OnChooseRateUsButtonType
{
    /// <summary>
    /// 去评价
    /// </summary>
    Rate,
    /// <summary>
    /// 去吐槽
    /// </summary>
    Complain,
    /// <summary>
    /// 关闭
    /// </summary>
    Close
}
