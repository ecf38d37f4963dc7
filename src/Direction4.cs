/// <summary>
/// Four sides plus Center at 1 to 5, with Null as the zero default.
/// </summary>
public enum Direction4
{
    Null = 0,
    Top = 1,
    Bottom = 2,
    Left = 3,
    Right = 4,
    Center = 5,
}
