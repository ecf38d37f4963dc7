/*
 * Event payload wrapping one BaseAchieve, stored as given by the constructor.
 */
using Achieve;
using GameEventSystem;

public class AchieveCompleteArgs : IGameEventArgs
{
    public BaseAchieve _Achieve;

    public AchieveCompleteArgs(BaseAchieve achieve)
    {
        _Achieve = achieve;
    }
}
