/*
 * Event payload wrapping one BaseAchieve, set once by the constructor.
 */
using Achieve;
using GameEventSystem;

public class AchieveProgressUpdateArgs : IGameEventArgs
{
    public BaseAchieve _Achieve;

    public AchieveProgressUpdateArgs(BaseAchieve achieve)
    {
        _Achieve = achieve;
    }
}
