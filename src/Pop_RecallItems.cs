/// <summary>
/// Shows the collectable items and how many of each are held.
/// </summary>
public class Pop_RecallItems : WindowBase
{
}
