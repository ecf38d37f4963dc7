/// <summary>
/// The hang-up game's view, the one the game starts in.
/// </summary>
public class GameView_HangUp : WindowBase
{
}
