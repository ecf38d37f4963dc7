/// <summary>
/// The simulated scores of a test: how many scores fell in each stage, lowest stage first.
/// </summary>
public class ScoreSimulate
{
    public int[] _scoreDistribute = new int[0];
}
