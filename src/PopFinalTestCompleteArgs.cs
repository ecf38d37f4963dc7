using GameEventSystem;

/// <summary>
/// Sent when a final test ends, with the score creator that made its scores.
/// </summary>
public class PopFinalTestCompleteArgs : IGameEventArgs
{
    public ScoreCreator _ScoreCreator;

    public PopFinalTestCompleteArgs(ScoreCreator scoreCreator)
    {
        _ScoreCreator = scoreCreator;
    }
}
