/// <summary>
/// Holds a ScoreSimulate, made with an empty distribution.
/// </summary>
public class ScoreCreator
{
    public ScoreSimulate simulate = new ScoreSimulate();
}
