/// <summary>
/// Windows opened by name outside the pop and view managers.
/// </summary>
public enum WindowName
{
    Window_TeacherOffice,
}
