/// <summary>
/// The riddle level being played, taken from the play state when a level is entered.
/// </summary>
public class RiddleCtrl : BaseCtrl<RiddleCtrl>
{
    /// <summary>
    /// Null until a level has been entered, then replaced on each entry.
    /// </summary>
    public RiddleGameData _CurrentRiddleData;

    protected override void Initialize()
    {
        // OnEnterRiddleGame is not called before Initialize has added this listener.
        EventCentre.AddListener<OnEnterRiddleGameArgs>(GameEventType.OnEnterRiddleGame, OnEnterRiddleGame);
    }

    protected override void OnGameStart()
    {
    }

    public int GetLastUnlockLevelID()
    {
        return LocalDataCtrl.Instance._PlayState.LastUnlockLevelID;
    }

    void OnEnterRiddleGame(OnEnterRiddleGameArgs args)
    {
        var levelStates = LocalDataCtrl.Instance._PlayState.RiddleLevelStates;
        // Looks up the saved state by level ID, so re-entering a level reuses its progress.
        var levelState = levelStates.Find(state => state.ID == args._EnterLevelID);
        if (levelState == null)
        {
            // A first visit adds a new state to the play state's list, so later entries find it.
            levelState = new RiddleLevelState { ID = args._EnterLevelID };
            levelStates.Add(levelState);
        }
        // Holds the same object that is in the list, so progress made through it changes the play
        // state.
        _CurrentRiddleData = new RiddleGameData { ID = args._EnterLevelID, _RiddleLevelState = levelState };
    }
}
