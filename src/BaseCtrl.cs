/// <summary>
/// A game controller: Init runs Initialize once and runs OnGameStart when the modules are inited.
/// </summary>
public abstract class BaseCtrl<T> : Singleton<T> where T : class, new()
{
    private bool _Inited;

    public void Init()
    {
        if (_Inited)
        {
            return;
        }
        _Inited = true;
        Initialize();
        EventCentre.AddListener(GameEventType.OnModulesInited_NoArgs, OnGameStart);
    }

    protected abstract void Initialize();
    protected abstract void OnGameStart();
}
