using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one game view at a time: opening a view closes the one open before.
/// </summary>
public class GameViewManager : MonoSingleton<GameViewManager>
{
    private Dictionary<GameViewName, WindowBase> _Views = new Dictionary<GameViewName, WindowBase>();
    private WindowBase _Current;

    public T OpenWindow<T>(GameViewName viewName) where T : WindowBase
    {
        T view = WindowBase.GetOrMake<T, GameViewName>(_Views, viewName, transform);
        if (_Current != null && _Current != view)
        {
            _Current.Close();
        }
        _Current = view;
        Debug.Log("GameViewManager: open " + viewName);
        view.Open();
        return view;
    }
}
