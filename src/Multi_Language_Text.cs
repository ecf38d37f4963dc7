using System;

/// <summary>
/// One text of the language table: its ID and its text in each language of MultiLanguageType.
/// </summary>
[Serializable]
public class Multi_Language_Text
{
    public string ID;
    public string Chinese;
    public string English;
    public string German;
    public string Russian;
    public string French;
    public string Japanese;
    public string Korean;
}
