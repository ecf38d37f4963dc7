/// <summary>
/// Lists the office's teachers.
/// </summary>
public class Pop_TeacherList : WindowBase
{
}
