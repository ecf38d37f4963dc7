using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The root of the UI: builds its own children (message centre, hand tip, transition cover, guide mask).
/// </summary>
public class UIRoot : MonoSingleton<UIRoot>
{
    private const float MessageTime = 2f;
    private const float FadeTime = 0.3f;

    private Text _MessageCenter;
    private float _MessageHideTime;
    private RectTransform _HandTip;
    private Image _Transition;

    private void Awake()
    {
        gameObject.AddComponent<Canvas>();
        _MessageCenter = MakeChild("MessageCenter").AddComponent<Text>();
        _HandTip = (RectTransform)MakeChild("HandTip").transform;
        _Transition = MakeChild("Transition").AddComponent<Image>();
        // The guide mask stays active: GuideManager.Init finds it with FindObjectOfType.
        WindowBase.MakePart("GuideMask", transform).AddComponent<GuideSystem.GuideMask>();
    }

    private GameObject MakeChild(string name)
    {
        var obj = WindowBase.MakePart(name, transform);
        obj.SetActive(false);
        return obj;
    }

    /// <summary>
    /// Shows the text in the centre of the screen for a few seconds.
    /// </summary>
    public void ShowMessageCenter(string message)
    {
        Debug.Log("UIRoot message: " + message);
        _MessageCenter.text = message;
        _MessageCenter.gameObject.SetActive(true);
        _MessageHideTime = Time.time + MessageTime;
    }

    /// <summary>
    /// Shows the clicking hand at the position; the caller hides it after the duration.
    /// </summary>
    public void ShowHandTipClick(Vector3 position, float duration)
    {
        _HandTip.position = position;
        _HandTip.gameObject.SetActive(true);
    }

    public void HideHandTip()
    {
        _HandTip.gameObject.SetActive(false);
    }

    /// <summary>
    /// Covers the screen, runs the action once covered, then uncovers it.
    /// </summary>
    public void ShowTransition(Action onMidway)
    {
        StartCoroutine(Transition(onMidway));
    }

    private IEnumerator Transition(Action onMidway)
    {
        _Transition.gameObject.SetActive(true);
        yield return new WaitForSeconds(FadeTime);
        onMidway?.Invoke();
        yield return new WaitForSeconds(FadeTime);
        _Transition.gameObject.SetActive(false);
    }

    /// <summary>
    /// The UI objects under the mouse, topmost first.
    /// </summary>
    public List<RaycastResult> MousePointCheck_UGUI()
    {
        var pointer = new PointerEventData(EventSystem.current);
        pointer.position = Input.mousePosition;
        var results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(pointer, results);
        return results;
    }

    private void Update()
    {
        if (_MessageCenter.gameObject.activeSelf && Time.time >= _MessageHideTime)
        {
            _MessageCenter.gameObject.SetActive(false);
        }
    }
}
