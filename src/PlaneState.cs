/// <summary>
/// 纸飞机状态
/// </summary>
public enum PlaneState
{
    /// <summary>
    /// Null is set to 0, and Flying, FlyOut and CD follow as 1 to 3.
    /// </summary>
    Null = 0,
    Flying,
    FlyOut,
    CD
}
