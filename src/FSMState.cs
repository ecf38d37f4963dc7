using System.Collections.Generic;

public enum StateID
{
    NullStateID
}

public enum Transition
{
    NullTransition
}

/// <summary>
/// A state of an FSMSystem: its ID and the state each transition leads to.
/// </summary>
public class FSMState
{
    private Dictionary<Transition, StateID> _Map = new Dictionary<Transition, StateID>();

    public StateID ID { get; private set; }

    public FSMState(StateID id)
    {
        ID = id;
    }

    public void AddTransition(Transition trans, StateID id)
    {
        _Map[trans] = id;
    }

    /// <summary>
    /// NullStateID when this state has no target for the transition.
    /// </summary>
    public StateID GetOutputState(Transition trans)
    {
        return _Map.TryGetValue(trans, out var id) ? id : StateID.NullStateID;
    }

    public virtual void DoBeforeEntering()
    {
    }

    public virtual void DoBeforeLeaving()
    {
    }
}
