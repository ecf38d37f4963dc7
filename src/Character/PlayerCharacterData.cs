/*
 * Owned characters keyed by string ID; CharacterCtrl keeps one instance.
 */
using System.Collections.Generic;

namespace Character
{
    public class PlayerCharacterData
    {
        public Dictionary<string, CharacterData> _DicCharacters = new Dictionary<string, CharacterData>();
    }
}
