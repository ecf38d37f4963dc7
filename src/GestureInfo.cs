/// <summary>
/// The touch state a gesture input updates.
/// </summary>
public struct GestureInfo
{
}
