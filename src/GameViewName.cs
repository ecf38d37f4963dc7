/// <summary>
/// Gameplay view identifiers numbered 0 to 4 in declaration order.
/// </summary>
public enum GameViewName
{
    GameView_HangUp,
    GameView_Riddle,
    GameView_Educate,
    GameView_Answer,
    GameView_Excavate,
}
