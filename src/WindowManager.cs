using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens the windows named by WindowName; each is made under this object and given its name
/// (Init) the first time it opens.
/// </summary>
public class WindowManager : MonoSingleton<WindowManager>
{
    private Dictionary<WindowName, WindowBase> _Windows = new Dictionary<WindowName, WindowBase>();

    public T OpenWindow<T>(WindowName windowName) where T : WindowBase
    {
        WindowBase known;
        _Windows.TryGetValue(windowName, out known);
        T window = WindowBase.GetOrMake<T, WindowName>(_Windows, windowName, transform);
        if (window != known)
        {
            window.Init(windowName);
        }
        Debug.Log("WindowManager: open " + windowName);
        window.Open();
        return window;
    }
}
