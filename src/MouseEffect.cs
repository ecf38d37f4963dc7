/*
 * Shows an effect that follows the pointer once a drag has gone far enough. MouseDown records the
 * start point and clears the trail, and the owner calls Update each frame. Each time the pointer
 * has moved at least moveDistance from the last kept point, a new point is kept. When more than
 * needPoint points are kept, the effect node moves to the pointer and is shown; MouseUp hides it.
 */
using System.Collections.Generic;
using UnityEngine;

public class MouseEffect
{
    public MouseEffect(Transform effectNode, float moveDistance, int needPoint)
    {
        this.effectNode = effectNode;
        this.moveDistance = moveDistance;
        this.needPoint = needPoint;
    }
    public static Vector2 GetMousePosition
    {
        get
        {
            Vector3 pos = Input.mousePosition;
            // Clamping keeps the point on screen, and the cast to Vector2 drops z after the world
            // conversion.
            pos.x = Mathf.Clamp(pos.x, 0, Screen.width);
            pos.y = Mathf.Clamp(pos.y, 0, Screen.height);
            pos.z = -10;

            return Camera.main.ScreenToWorldPoint(pos);
        }
    }
    public Transform effectNode;
    public float moveDistance;
    public int needPoint;

    Vector2 _mouseDownPos;
    List<Vector2> _mouseDragPos;
    bool _isMouseDown;

    public void MouseDown()
    {
        _mouseDownPos = GetMousePosition;
        _mouseDragPos = new List<Vector2> { _mouseDownPos };
        _isMouseDown = true;

        //清空拖尾
        TrailRenderer trailRenderer = effectNode.GetComponentInChildren<TrailRenderer>();
        if (trailRenderer)
        {
            trailRenderer.Clear();
        }

        // Running Update at once lets the effect show on press when needPoint is 0, since the
        // start point alone makes the count 1.
        Update();
    }

    public void MouseUp()
    {
        ToggleEffcts(false);
        _isMouseDown = false;
    }

    public void Update()
    {
        if (!_isMouseDown)
        {
            return;
        }

        Vector2 mousePos = GetMousePosition;
        Vector2 lastMousePos = _mouseDragPos[_mouseDragPos.Count - 1]; //最后一个点

        // Distances are taken from the last kept point, not the previous frame, so slow moves add
        // up; e.g. moveDistance 0.5 and needPoint 3 need the start point plus three steps of 0.5
        // before the effect shows.
        if (Vector2.Distance(mousePos, lastMousePos) >= moveDistance)
        {
            _mouseDragPos.Add(mousePos);
        }

        if (_mouseDragPos.Count > needPoint)
        {
            effectNode.transform.position = mousePos;
            ToggleEffcts(true);
        }
    }

    void ToggleEffcts(bool visible)
    {
        // Showing only activates an inactive node, while hiding sets it inactive every time.
        if (visible && !effectNode.gameObject.activeSelf)
        {
            effectNode.gameObject.SetActive(true);
        }

        if (!visible)
        {
            effectNode.gameObject.SetActive(false);
        }
    }
}
