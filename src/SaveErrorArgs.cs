using GameEventSystem;

/// <summary>
/// Broadcast with GameEventType.SaveError when a save file cannot be written.
/// </summary>
public class SaveErrorArgs : IGameEventArgs
{
}
