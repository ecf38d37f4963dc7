/// <summary>
/// The game's button.
/// </summary>
public class UIButton : UnityEngine.UI.Button
{
}
