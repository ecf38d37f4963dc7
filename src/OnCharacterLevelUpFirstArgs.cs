using GameEventSystem;

/// <summary>
/// Sent when a character reaches its first level.
/// </summary>
public class OnCharacterLevelUpFirstArgs : IGameEventArgs
{
    public Character.CharacterConfig character;

    public OnCharacterLevelUpFirstArgs(Character.CharacterConfig character)
    {
        this.character = character;
    }
}
