/// <summary>
/// Asks the player to rate the game; the office opens it when its guide ends.
/// </summary>
public class Pop_RateUs : WindowBase
{
}
