/*
 * Each Append method adds the gain to the PlayerData held by LocalDataCtrl, then the private Save
 * writes the player data through LocalDataCtrl and, if showTip is set, shows "[emoji]+gain"
 * through UIHints. Learn points are summed as BigInteger and stored back as a decimal string. For
 * example, with hp at 5, AppendHp(3, true) leaves hp at 8 and shows "[HeartPoint]+3".
 */
using System.Numerics;

/// <summary>
/// Adds to the player's points and saves them; with showTip the gain is shown as a hint.
/// </summary>
public class PlayerDataCtrl : Singleton<PlayerDataCtrl>
{
    /// <summary>
    /// Reads through LocalDataCtrl on each access, so changes land in the data that LocalDataCtrl
    /// saves.
    /// </summary>
    public PlayerData _PlayerData { get { return Singleton<LocalDataCtrl>.Instance._PlayerData; } }

    public void AppendHp(int value, bool showTip)
    {
        _PlayerData.hp += value;
        Save(Emoji.EmojiID.HeartPoint, value.ToString(), showTip);
    }

    public void AppendStarPoint(int value, bool showTip)
    {
        _PlayerData.starPoint += value;
        Save(Emoji.EmojiID.StarPoint, value.ToString(), showTip);
    }

    public void AppendLearnPoint(string value, bool showTip)
    {
        // A null or empty store counts as zero, so "" plus "30" gives "30". BigInteger.Parse
        // throws FormatException on a value that is not a whole number, and nothing is then
        // changed or saved.
        var old = string.IsNullOrEmpty(_PlayerData.learnPoint) ? BigInteger.Zero : BigInteger.Parse(_PlayerData.learnPoint);
        _PlayerData.learnPoint = (old + BigInteger.Parse(value)).ToString();
        Save(Emoji.EmojiID.LearnPoint, BigDecimal.ToScientific(value), showTip);
    }

    private void Save(Emoji.EmojiID emoji, string gain, bool showTip)
    {
        // Saves first, so the data is written whether or not a hint is shown.
        Singleton<LocalDataCtrl>.Instance.SavePlayerData();
        if (showTip)
        {
            MonoSingleton<UIHints>.Instance.ShowText("[" + emoji + "]+" + gain);
        }
    }
}
