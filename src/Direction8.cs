/// <summary>
/// Repeats the Direction4 values 0 to 5 exactly, then adds diagonals 6 to 9.
/// </summary>
public enum Direction8
{
    Null = 0,
    Top = 1,
    Bottom = 2,
    Left = 3,
    Right = 4,
    Center = 5,
    TopLeft = 6,
    TopRight = 7,
    BottomLeft = 8,
    BottomRight = 9,

}
