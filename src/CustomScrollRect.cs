using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A ScrollRect whose content can be moved from code in the middle of a drag. The custom setters
/// carry the move into the drag, so the next drag frame goes on from the new place instead of
/// pulling the content back.
/// </summary>
public class CustomScrollRect : ScrollRect
{
    Vector2 _pointerStartLocalCursor;
    Vector2 _contentStartPosition;
    bool _dragging;

    public void CustomSetHorizontalNormalizedPosition(float value)
    {
        CustomSetNormalizedPosition(value, 0);
    }

    public void CustomSetVerticalNormalizedPosition(float value)
    {
        CustomSetNormalizedPosition(value, 1);
    }

    void CustomSetNormalizedPosition(float value, int axis)
    {
        Vector2 before = content.anchoredPosition;
        SetNormalizedPosition(value, axis);
        _contentStartPosition += content.anchoredPosition - before;
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || content == null)
        {
            return;
        }
        _pointerStartLocalCursor = viewRect.InverseTransformPoint(eventData.position);
        _contentStartPosition = content.anchoredPosition;
        _dragging = true;
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            _dragging = false;
        }
    }

    /// <summary>
    /// The content follows the pointer from where the drag began, plus any moves made by the
    /// custom setters since.
    /// </summary>
    public override void OnDrag(PointerEventData eventData)
    {
        if (!_dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || content == null)
        {
            return;
        }
        Vector2 localCursor = viewRect.InverseTransformPoint(eventData.position);
        SetContentAnchoredPosition(_contentStartPosition + (localCursor - _pointerStartLocalCursor));
    }
}
