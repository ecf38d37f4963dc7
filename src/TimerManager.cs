using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs actions after a delay in game time; a timer replaces a pending one of the same key.
/// </summary>
public class TimerManager : MonoSingleton<TimerManager>
{
    private Dictionary<string, KeyValuePair<float, Action>> _Timers = new Dictionary<string, KeyValuePair<float, Action>>();

    public void AddTimer(string key, float delay, Action callBack)
    {
        _Timers[key] = new KeyValuePair<float, Action>(Time.time + delay, callBack);
    }

    private void Update()
    {
        var due = new List<string>();
        foreach (var item in _Timers)
        {
            if (Time.time >= item.Value.Key)
            {
                due.Add(item.Key);
            }
        }
        foreach (var key in due)
        {
            // A callback run before may have replaced this timer with a later one.
            KeyValuePair<float, Action> timer;
            if (_Timers.TryGetValue(key, out timer) && Time.time >= timer.Key)
            {
                _Timers.Remove(key);
                timer.Value?.Invoke();
            }
        }
    }
}
