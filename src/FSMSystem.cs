using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FSMSystem class represents the Finite State Machine class.
///  It has a List with the States the NPC has and methods to add,
///  delete a state, and to change the current state the Machine is on.
/// </summary>
public class FSMSystem
{
    #region Fields

    private List<FSMState> states;

    // The only way one can change the state of the FSM is by performing a transition
    // Don't change the CurrentState directly
    private StateID currentStateID;
    public StateID CurrentStateID { get { return currentStateID; } }
    private FSMState currentState;
    public FSMState CurrentState { get { return currentState; } }

    #endregion

    #region Constructors

    /// <summary>
    /// The default state becomes current and is entered here, before any state is in the list.
    /// </summary>
    public FSMSystem(StateID defaultID, FSMState defaultState)
    {
        states = new List<FSMState>();
        currentStateID = defaultID;
        currentState = defaultState;
        currentState.DoBeforeEntering();
    }

    #endregion

    #region Public Methods

    /// This method places new states inside the FSM,
    /// or prints an ERROR message if the state was already inside the List.
    /// First state added is also the initial state.
    public void AddState(FSMState s)
    {
        // Check for Null reference before deleting
        if (s == null)
        {
            Debug.LogError("FSM ERROR: Null reference is not allowed");
            return;
        }

        // First State inserted is also the Initial state,
        //   the state the machine is in when the simulation begins
        if (states.Count == 0)
        {
            // The first added state replaces the constructor's default as current, but
            // DoBeforeEntering is not called on it, so its entry logic does not run here.
            states.Add(s);
            currentState = s;
            currentStateID = s.ID;
            return;
        }

        // Report if the state is already inside the List
        foreach (FSMState state in states)
        {
            // A duplicate ID is reported and the state is not added.
            if (state.ID == s.ID)
            {
                Debug.Log("FSM:state " + s.ID.ToString() + " has already been added");
                return;
            }
        }
        states.Add(s);
    }

    /// This method delete a state from the FSM List if it exists, 
    ///   or prints an ERROR message if the state was not on the List.
    public void DeleteState(StateID id)
    {
        // Check for NullState before deleting
        if (id == StateID.NullStateID)
        {
            Debug.LogError("FSM ERROR: NullStateID is not allowed for a real state");
            return;
        }

        // Search the List and delete the state if it's inside it
        foreach (FSMState state in states)
        {
            if (state.ID == id)
            {
                // Returning right after Remove stops the foreach from running over a modified
                // list, which would throw.
                states.Remove(state);
                return;
            }
        }
        Debug.LogError("FSM ERROR: Impossible to delete state " + id.ToString() +
                       ". It was not on the list of states");
    }

    /// <summary>
    /// This method tries to change the state the FSM is in based on
    /// the current state and the transition passed. If current state
    ///  doesn't have a target state for the transition passed, 
    /// nothing changes.
    /// </summary>
    public bool PerformTransition(Transition trans)
    {
        // Check for NullTransition before changing the current state
        if (trans == Transition.NullTransition)
        {
            // NullTransition is rejected as an error and returns false without touching the
            // current state.
            Debug.LogError("FSM ERROR: NullTransition is not allowed for a real transition");
            return false;
        }

        // Check if the currentState has the transition passed as argument
        StateID id = currentState.GetOutputState(trans);
        // The current state has no target for this transition, so nothing changes.
        if (id == StateID.NullStateID)
        {
            return false;
        }

        // Update the currentStateID and currentState once the target is in the list
        foreach (FSMState state in states)
        {
            if (state.ID == id)
            {
                currentStateID = id;
                // Do the post processing of the state before setting the new one
                currentState.DoBeforeLeaving();

                currentState = state;

                // Reset the state to its desired condition before it can reason or act
                currentState.DoBeforeEntering();
                return true;
            }
        }
        return false;
    }
    #endregion
}
