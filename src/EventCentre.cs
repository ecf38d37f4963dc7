/*
 * All listeners of an event type are merged into one multicast delegate under that key, which
 * Broadcast casts to the exact delegate type it expects.
 */
using System;
using System.Collections.Generic;
using GameEventSystem;

/// <summary>
/// One listener table per event type; a listener is an Action, or an Action of the event's args.
/// </summary>
public static class EventCentre
{
    private static Dictionary<GameEventType, Delegate> _Listeners = new Dictionary<GameEventType, Delegate>();

    public static void AddListener(GameEventType eventType, Action callBack)
    {
        Add(eventType, callBack);
    }

    public static void AddListener<T>(GameEventType eventType, Action<T> callBack) where T : IGameEventArgs
    {
        Add(eventType, callBack);
    }

    public static void RemoveListener(GameEventType eventType, Action callBack)
    {
        Remove(eventType, callBack);
    }

    public static void RemoveListener<T>(GameEventType eventType, Action<T> callBack) where T : IGameEventArgs
    {
        Remove(eventType, callBack);
    }

    public static void Broadcast(GameEventType eventType)
    {
        // If the stored delegate is an Action<T>, the cast below yields null and nobody is called,
        // without error.
        if (_Listeners.TryGetValue(eventType, out var callBack))
        {
            (callBack as Action)?.Invoke();
        }
    }

    public static void Broadcast<T>(GameEventType eventType, T args) where T : IGameEventArgs
    {
        // T comes from the static type of args at the call site, so the cast matches only
        // listeners of that exact T; args typed as IGameEventArgs miss Action<LoadErrorArgs>
        // listeners.
        if (_Listeners.TryGetValue(eventType, out var callBack))
        {
            (callBack as Action<T>)?.Invoke(args);
        }
    }

    private static void Add(GameEventType eventType, Delegate callBack)
    {
        _Listeners.TryGetValue(eventType, out var old);
        // Delegate.Combine requires equal delegate types, so mixing Action and Action<T>, or two
        // different T, under one event type throws ArgumentException.
        _Listeners[eventType] = Delegate.Combine(old, callBack);
    }

    private static void Remove(GameEventType eventType, Delegate callBack)
    {
        if (_Listeners.TryGetValue(eventType, out var old))
        {
            // Delegate.Remove strips only the last matching entry, so a listener added twice needs
            // two removals, and the key is dropped once nothing is left.
            var now = Delegate.Remove(old, callBack);
            if (now == null)
            {
                _Listeners.Remove(eventType);
            }
            else
            {
                _Listeners[eventType] = now;
            }
        }
    }
}
