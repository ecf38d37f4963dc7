/// <summary>
/// Three view layers, Bottom 0 to Top 2; unset fields read as Bottom.
/// </summary>
public enum GameViewDepth
{
    Bottom = 0,
    Center = 1,
    Top = 2
}
