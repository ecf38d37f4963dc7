/*
 * Moves a UI element in a straight line and spins it every frame, turning back when it leaves the
 * area of moveRect and reflecting off other ReboundItem colliders. Enabled instances register in a
 * shared static list, which only the obsolete overlap check reads. Init must run before the first
 * LateUpdate, because the bound check reads the RectTransform it caches.
 */
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 0649
public class ReboundItem : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances: OnEnable adds and OnDisable removes, so it tracks the enabled ones.
    /// </summary>
    private static List<ReboundItem> _ActiveRebounds = new List<ReboundItem>();
    public float moveSpeed;
    public float moveScaleFactor = 1f;
    public float rotateBase;

    public RectTransform moveRect;

    private const float _RotateMult = 15f;

    List<ReboundItem> _CurOverlapings = new List<ReboundItem>();
    List<ReboundItem> _StillOverlapings = new List<ReboundItem>();

    private Vector2 _CurrentDirection = new Vector2(0, 0);
    private RectTransform _Rt;
    private Vector3 _Velocity;
    private Vector3 _RotateAngle;
    private float _RotateAngleSpeed => rotateBase * _RotateMult;

    private bool _CurFrameOutboundFlag;

    public void Init()
    {
        _Rt = GetComponent<RectTransform>();
        GetRandDirection();
    }

    private void OnEnable()
    {
        _ActiveRebounds.Add(this);
    }

    private void OnDisable()
    {
        _ActiveRebounds.Remove(this);
    }

    private void GetRandDirection()
    {
        // Both components lie in 0 to 1, so the starting heading never has a negative component;
        // for example (0.3, 0.4) normalizes to (0.6, 0.8).
        _CurrentDirection = new Vector2(
                Random.Range(0.0f, 1f),
                Random.Range(0.0f, 1f))
            .normalized;
    }

    private void Update()
    {
        MoveUpdate();
        RotateUpdate();
    }

    private void LateUpdate()
    {
        OutBoundCheck();
    }

    private void MoveUpdate()
    {
        _Velocity = _CurrentDirection * moveSpeed * moveScaleFactor;
        // Scaled by deltaTime, so moveSpeed is in units per second.
        transform.position += _Velocity * Time.deltaTime;
    }

    private void RotateUpdate()
    {
        _RotateAngle = Vector3.forward * _RotateAngleSpeed * moveScaleFactor;
        // Not scaled by deltaTime: with rotateBase 2 and moveScaleFactor 1 the item turns 30
        // degrees about z each frame, so the spin rate follows the frame rate.
        transform.Rotate(_RotateAngle);
    }

    [System.Obsolete("尽量用Col2d去检测")]
    private void ReboundTogether()
    {
        _CurOverlapings.Clear();

        ReboundItem other = null;
        for (int i = 0, cnt = _ActiveRebounds.Count; i < cnt; i++)
        {
            other = _ActiveRebounds[i];
            if (other == null) continue;
            if (_Rt.Overlaps(other._Rt))
            {
                _CurOverlapings.Add(other);

                // Reacts only to an item that was not overlapping on the previous call, then stops
                // scanning; items no longer overlapping are dropped at the end so they can trigger
                // again later.
                if (!_StillOverlapings.Contains(other))
                {
                    _StillOverlapings.Add(other);
                    var normal = (_Rt.position - other._Rt.position).normalized;
                    _CurrentDirection = -normal;
                    break;
                }
            }
        }

        _StillOverlapings.RemoveAll(x => !_CurOverlapings.Contains(x));
    }

    private void OutBoundCheck()
    {
        Vector2 anchor = moveRect.anchoredPosition;
        Vector2 size = moveRect.sizeDelta;

        var oldDir = _CurrentDirection;
        _CurFrameOutboundFlag = false;

        // Each bound sets only the crossing component to a fixed 1 or -1 and leaves the other as
        // it is, so (0.6, 0.8) crossing the right edge becomes (-1, 0.8).
        if (_Rt.anchoredPosition.x > anchor.x + size.x / 2)
        {
            _CurrentDirection.x = -1f;
            _CurFrameOutboundFlag = true;
        }

        if (_Rt.anchoredPosition.x < anchor.x - size.x / 2)
        {
            _CurrentDirection.x = 1f;
            _CurFrameOutboundFlag = true;
        }

        if (_Rt.anchoredPosition.y > anchor.y + size.y / 2)
        {
            _CurrentDirection.y = -1;
            _CurFrameOutboundFlag = true;
        }

        if (_Rt.anchoredPosition.y < anchor.y - size.y / 2)
        {
            _CurrentDirection.y = 1;
            _CurFrameOutboundFlag = true;
        }

        if (oldDir != _CurrentDirection) OnDirectionChanged();
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        var rbItem = other.transform.GetComponent<ReboundItem>();
        if (null == rbItem) return;

        var contact = other.GetContact(0);
        // The first contact normal reflects the heading, e.g. (1, 0) against normal (-1, 0) gives
        // (-1, 0); normalizing brings the heading back to unit length.
        _CurrentDirection = Vector3.Reflect(_CurrentDirection, contact.normal).normalized;
    }

    private void OnDirectionChanged()
    {
    }
}
#pragma warning restore 0649
