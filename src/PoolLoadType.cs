/// <summary>
/// Pool identifiers, Hangup_Papers at 0 and Hangup_TextFly at 1.
/// </summary>
public enum PoolLoadType
{
    Hangup_Papers,
    Hangup_TextFly
}
