/// <summary>
/// Ware IDs start at 1, so WARES_ID_5 is 5 and no member equals 0.
/// </summary>
public enum AiBeiIAPTestProdouctID
{
    WARES_ID_1 = 1,
    WARES_ID_2,
    WARES_ID_3,
    WARES_ID_4,
    WARES_ID_5,
}
