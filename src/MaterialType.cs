/// <summary>
/// ImageGrey is 0, so it, not UIDefault, is the default value.
/// </summary>
public enum MaterialType
{
    ImageGrey = 0,
    UIDefault = 1
}
