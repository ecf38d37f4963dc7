using UnityEngine;

/// <summary>
/// The language table asset.
/// </summary>
public class LanguageConfigs : ScriptableObject, ILanguageData
{
    public Multi_Language_Text[] _Texts;

    public Multi_Language_Text[] GetLanguages()
    {
        return _Texts;
    }
}
