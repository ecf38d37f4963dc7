using System;
using System.Collections.Generic;

/// <summary>
/// What the player has played.
/// </summary>
[Serializable]
public class PlayState
{
    public PlayHangupStates PlayHangupStates = new PlayHangupStates();
    public int LastUnlockLevelID = 1001;
    public List<RiddleLevelState> RiddleLevelStates = new List<RiddleLevelState>();
}
