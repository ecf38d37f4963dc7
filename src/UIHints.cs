/*
 * Awake makes an inactive Text child. ShowText sets its text and shows it until two seconds later,
 * and Update hides it once Time.time passes that point. A second call before then replaces the
 * text and restarts the two seconds.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a short hint text for a few seconds.
/// </summary>
public class UIHints : MonoSingleton<UIHints>, IHints
{
    private const float ShowTime = 2f;

    private Text _Text;
    private float _HideTime;

    private void Awake()
    {
        var obj = new GameObject("HintText", typeof(RectTransform));
        obj.transform.SetParent(transform);
        _Text = obj.AddComponent<Text>();
        obj.SetActive(false);
    }

    public void ShowText(string message)
    {
        Debug.Log("UIHints: " + message);
        _Text.text = message;
        _Text.gameObject.SetActive(true);
        _HideTime = Time.time + ShowTime;
    }

    /// <summary>
    /// The check runs every frame but does nothing while the text is hidden.
    /// </summary>
    private void Update()
    {
        if (_Text.gameObject.activeSelf && Time.time >= _HideTime)
        {
            _Text.gameObject.SetActive(false);
        }
    }
}
