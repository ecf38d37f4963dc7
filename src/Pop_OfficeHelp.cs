/// <summary>
/// Explains the teacher office.
/// </summary>
public class Pop_OfficeHelp : WindowBase
{
}
