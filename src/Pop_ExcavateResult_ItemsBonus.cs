/// <summary>
/// Shows what an excavation brought back.
/// </summary>
public class Pop_ExcavateResult_ItemsBonus : WindowBase
{
}
