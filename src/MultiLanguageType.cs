/// <summary>
/// None is 0 and comes ahead of every language, so Chinese is 1 and Korean is 7.
/// </summary>
public enum MultiLanguageType
{
    None,
    //简体中文
    Chinese,
    //英语
    English,
    //德语
    German,
    //俄语
	Russian,
    //法语
    French,
    //日语
    Japanese,
    //韩语
    Korean
}
