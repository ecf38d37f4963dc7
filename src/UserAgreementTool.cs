/*
 * Toggles one shared overlay node for several WebviewObject targets, passing itself to each target
 * in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UserAgreementTool : MonoBehaviour
{
    public Transform showNode = default;
    public UIButton hide = default;
    public RectTransform showContent = default;
    public WebviewObject[] targets;

    private void Awake() {
        if (targets != null) {
            foreach (var item in targets) {
                item.Init(this);
            }
        }
    }

    public void OnShow(WebviewObject webviewObj) {
        ToggleShowNode(true);
        if (hide) {
            // Clearing old listeners first makes the hide button act only on the webview shown
            // most recently.
            hide.onClick.RemoveAllListeners();
            hide.onClick.AddListener(() => {
                webviewObj.Hide();
            });
        }
    }

    public void OnHide(WebviewObject webviewObj) {
        ToggleShowNode(false);
    }

    private void ToggleShowNode(bool visible) {
        if (null == showNode) {
            return;
        }
        showNode.gameObject.SetActive(visible);
    }
}
