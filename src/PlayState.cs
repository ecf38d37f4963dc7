using System;

/// <summary>
/// What the player has played.
/// </summary>
[Serializable]
public class PlayState
{
    public PlayHangupStates PlayHangupStates = new PlayHangupStates();
}
