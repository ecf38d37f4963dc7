/// <summary>
/// Award kinds HP to Bulb are 0 to 3; Unity serializes enums by integer, so reordering changes
/// stored data.
/// </summary>
[System.Serializable]
public enum IAPAwardType
{
    HP,
    Key,
    Star,
    Bulb
}
