using UnityEngine;

/// <summary>
/// A web page (such as the user agreement) shown when its button is clicked.
/// </summary>
public class WebviewObject : MonoBehaviour
{
    public string _Url;
    public UIButton _ShowButton;

    private UserAgreementTool _Tool;

    public void Init(UserAgreementTool tool)
    {
        _Tool = tool;
        if (_ShowButton)
        {
            _ShowButton.onClick.AddListener(Show);
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
        Application.OpenURL(_Url);
        _Tool.OnShow(this);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        _Tool.OnHide(this);
    }
}
