/// <summary>
/// The game's general config; nothing reads a value of it.
/// </summary>
public class GameConfig
{
}
