using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A window: Open shows it, Close hides it.
/// </summary>
public class WindowBase : MonoBehaviour
{
    /// <summary>
    /// The window kept under the key, made the first time as an object under the parent named after the key.
    /// </summary>
    public static T GetOrMake<T, TKey>(Dictionary<TKey, WindowBase> windows, TKey key, Transform parent) where T : WindowBase
    {
        WindowBase window;
        if (!windows.TryGetValue(key, out window) || window == null)
        {
            var obj = new GameObject(key.ToString(), typeof(RectTransform));
            obj.transform.SetParent(parent);
            window = obj.AddComponent<T>();
            windows[key] = window;
        }
        return (T)window;
    }

    public virtual void Init(WindowName Name)
    {
    }

    public virtual void Open()
    {
        gameObject.SetActive(true);
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }
}
