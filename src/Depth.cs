/// <summary>
/// Four layer levels, Down at 0 through Top at 3.
/// </summary>
public enum Depth
{
    Down = 0,
    Mid = 1,
    Chat = 2,
    Top = 3
}
