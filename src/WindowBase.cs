using UnityEngine;

/// <summary>
/// A window: Open shows it, Close hides it.
/// </summary>
public class WindowBase : MonoBehaviour
{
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
