using GameEventSystem;

/// <summary>
/// What a rewarded ad is played for: a language format id and the values it is filled with.
/// </summary>
public class PlayRewardArgs : IGameEventArgs
{
    public string _EventValueID_Format;
    public string[] _EventValueID_FormatValue;

    public string GetValueFormatLanguage(MultiLanguageType language)
    {
        string text = Singleton<LanguageManager>.Instance.GetText(_EventValueID_Format, language);
        if (_EventValueID_FormatValue == null)
        {
            return text;
        }
        return string.Format(text, _EventValueID_FormatValue);
    }
}
