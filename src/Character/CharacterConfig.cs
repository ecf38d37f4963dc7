/*
 * Character entry that OnCharacterLevelUpArgs carries beside a CharacterData.
 */
namespace Character
{
    public class CharacterConfig
    {
        public string ID;
        public string NameID;
    }
}
