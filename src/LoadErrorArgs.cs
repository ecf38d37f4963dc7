using GameEventSystem;

/// <summary>
/// Broadcast with GameEventType.LoadError when a save file cannot be read.
/// </summary>
public class LoadErrorArgs : IGameEventArgs
{
}
