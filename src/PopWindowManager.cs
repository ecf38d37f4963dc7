using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens pop windows over the game; each is made under this object the first time it opens.
/// </summary>
public class PopWindowManager : MonoSingleton<PopWindowManager>
{
    private Dictionary<PopWindowName, WindowBase> _Windows = new Dictionary<PopWindowName, WindowBase>();

    public T OpenWindow<T>(PopWindowName windowName) where T : WindowBase
    {
        T window = WindowBase.GetOrMake<T, PopWindowName>(_Windows, windowName, transform);
        window.transform.SetAsLastSibling();
        Debug.Log("PopWindowManager: open " + windowName);
        window.Open();
        return window;
    }
}
