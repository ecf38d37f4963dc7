namespace GameEventSystem
{
    /// <summary>
    /// Marks the payload of a broadcast event.
    /// </summary>
    public interface IGameEventArgs
    {
    }
}
