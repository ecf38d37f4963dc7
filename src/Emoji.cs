/// <summary>
/// Holds the EmojiID enum; its members number from zero in order.
/// </summary>
public static class Emoji
{
    public enum EmojiID
    {
        HeartPoint,
        StarPoint,
        LearnPoint,
    }
}
