using UnityEngine;

/// <summary>
/// Singleton component: Instance finds the live one or makes an object named after the type.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T _Instance;
    public static T Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = FindObjectOfType<T>();
            }
            if (_Instance == null)
            {
                _Instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return _Instance;
        }
    }
}
