namespace Character
{
    /// <summary>
    /// Holds the characters the player owns.
    /// </summary>
    public class CharacterCtrl : Singleton<CharacterCtrl>
    {
        public PlayerCharacterData _PlayerCharacterData = new PlayerCharacterData();
    }
}
