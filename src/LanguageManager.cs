using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by key in the device's language; a key with no text comes back as it is.
/// </summary>
public class LanguageManager : Singleton<LanguageManager>
{
    private Dictionary<string, Multi_Language_Text> _Texts = new Dictionary<string, Multi_Language_Text>();

    public MultiLanguageType _Language = Application.systemLanguage == SystemLanguage.ChineseSimplified ? MultiLanguageType.Chinese : MultiLanguageType.English;

    /// <summary>
    /// Takes the texts of a table; null (no table) leaves none.
    /// </summary>
    public void Load(ILanguageData data)
    {
        _Texts.Clear();
        if (data == null || data.GetLanguages() == null)
        {
            return;
        }
        foreach (var text in data.GetLanguages())
        {
            _Texts[text.ID] = text;
        }
    }

    public string GetText(string key)
    {
        return GetText(key, _Language);
    }

    public string GetText(string key, MultiLanguageType language)
    {
        Multi_Language_Text text;
        if (key != null && _Texts.TryGetValue(key, out text))
        {
            var field = typeof(Multi_Language_Text).GetField(language.ToString());
            var value = field == null ? null : (string)field.GetValue(text);
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }
        }
        return key;
    }
}
