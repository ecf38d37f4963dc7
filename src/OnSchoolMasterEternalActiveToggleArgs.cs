/*
 * Event arguments carrying one bool for two active-state events, and a serializable UnityEvent
 * that takes a bool.
 */
using System;
using GameEventSystem;

public class OnSchoolMasterEternalActiveToggleArgs : IGameEventArgs
{
    public bool IsEnternalActiveNow;
    public OnSchoolMasterEternalActiveToggleArgs(bool isEnternalActiveNow)
    {
        IsEnternalActiveNow = isEnternalActiveNow;
    }
}

public class OnClasscommitteeEternalActiveChangedArgs : IGameEventArgs
{
    public bool IsActiveNow;
    public OnClasscommitteeEternalActiveChangedArgs(bool isActiveNow)
    {
        IsActiveNow = isActiveNow;
    }
}

/// <summary>
/// A concrete serializable subclass lets a bool UnityEvent be used as a serialized field.
/// </summary>
[Serializable]
public class UnityEvent_Bool : UnityEngine.Events.UnityEvent<bool> { };
