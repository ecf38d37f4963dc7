using UnityEngine;

/// <summary>
/// The hang-up game's view, the one the game starts in; its office button leads to the teacher office.
/// </summary>
public class GameView_HangUp : WindowBase
{
    public UIButton _TeacherOffice;

    private void Awake()
    {
        _TeacherOffice = MakeButton("TeacherOffice", new Vector2(540, 100));
        _TeacherOffice.onClick.AddListener(OpenTeacherOffice);
    }

    /// <summary>
    /// The mirror of Window_TeacherOffice.BackHangUpGame: this view closes and the office opens
    /// once the transition covers the screen.
    /// </summary>
    public void OpenTeacherOffice()
    {
        UIRoot.Instance.ShowTransition(delegate
        {
            Close();
            MonoSingleton<WindowManager>.Instance.OpenWindow<Window_TeacherOffice>(WindowName.Window_TeacherOffice);
        });
    }
}
