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
        WindowBase window;
        if (!_Windows.TryGetValue(windowName, out window) || window == null)
        {
            var obj = new GameObject(windowName.ToString(), typeof(RectTransform));
            obj.transform.SetParent(transform);
            window = obj.AddComponent<T>();
            _Windows[windowName] = window;
        }
        window.transform.SetAsLastSibling();
        Debug.Log("PopWindowManager: open " + windowName);
        window.Open();
        return (T)window;
    }
}
