/*
 * Per-character level, held in PlayerCharacterData._DicCharacters and carried by
 * OnCharacterLevelUpArgs.
 */
namespace Character
{
    public class CharacterData
    {
        public int Level;
    }
}
