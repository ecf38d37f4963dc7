/// <summary>
/// Tells the player that the game cannot save.
/// </summary>
public class Pop_SaveError : WindowBase
{
}
