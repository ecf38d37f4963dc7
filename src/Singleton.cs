/// <summary>
/// Lazily made plain singleton.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T _Instance;
    public static T Instance
    {
        get
        {
            if (_Instance == null)
            {
                // Made with new T() on the first get and kept for the rest of the run. The static
                // field is separate for each T.
                _Instance = new T();
            }
            return _Instance;
        }
    }
}
