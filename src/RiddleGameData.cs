/// <summary>
/// The level being played, sharing its RiddleLevelState with the play state.
/// </summary>
public class RiddleGameData
{
    public int ID;
    public RiddleLevelState _RiddleLevelState;
}
