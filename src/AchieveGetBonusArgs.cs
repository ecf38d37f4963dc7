/*
 * Event payload keeping the constructor's BaseAchieve in _CompletedAchieve, unchanged.
 */
using Achieve;
using GameEventSystem;

public class AchieveGetBonusArgs : IGameEventArgs
{
    public BaseAchieve _CompletedAchieve;

    public AchieveGetBonusArgs(BaseAchieve achieve)
    {
        _CompletedAchieve = achieve;
    }
}
