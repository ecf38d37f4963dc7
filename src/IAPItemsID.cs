/// <summary>
/// Purchasable item IDs set explicitly from 1 to 10, two per award kind, then two singles.
/// </summary>
public enum IAPItemsID
{
    HP_1 = 1,
    HP_2 = 2,
    Key_1 = 3,
    Key_2 = 4,
    Star_1 = 5,
    Star_2 = 6,
    Bulb_1 = 7,
    Bulb_2 = 8,
    ClassCommittee = 9,
    SchoolMaster = 10
}
