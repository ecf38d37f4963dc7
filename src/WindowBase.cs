using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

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
            window = MakePart(key.ToString(), parent).AddComponent<T>();
            windows[key] = window;
        }
        return (T)window;
    }

    /// <summary>
    /// Makes a part of the window: a UI object of the name under the parent.
    /// </summary>
    public static GameObject MakePart(string name, Transform parent)
    {
        var obj = new GameObject(name, typeof(RectTransform));
        obj.transform.SetParent(parent);
        return obj;
    }

    /// <summary>
    /// Makes a part with an Image of the size at the screen position, so a tap can hit it.
    /// </summary>
    protected static Image MakeImage(string name, Vector2 position, Vector2 size, Transform parent)
    {
        var image = MakePart(name, parent).AddComponent<Image>();
        var rect = (RectTransform)image.transform;
        rect.position = position;
        rect.sizeDelta = size;
        return image;
    }

    /// <summary>
    /// Makes a button part under the window at the screen position.
    /// </summary>
    protected UIButton MakeButton(string name, Vector2 position)
    {
        return MakeImage(name, position, new Vector2(200, 100), transform).gameObject.AddComponent<UIButton>();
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
