using System;

/// <summary>
/// The hang-up game's play counts.
/// </summary>
[Serializable]
public class PlayHangupStates
{
    public int EnterHangUpGameTimes;
}
