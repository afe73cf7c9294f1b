/*
 * Turns wheel input into map zoom instead of scrolling. The vertical wheel delta times
 * scrollSensitivity goes to ZoomMap, and with no controller assigned the wheel does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MapScrollRect : CustomScrollRect {
    public MapScrollRectController mapScrollRectController;
    public override void OnScroll(PointerEventData data)
    {
        Vector2 scrollAmount = data.scrollDelta;
        if (mapScrollRectController)
        {
            mapScrollRectController.ZoomMap(scrollAmount.y * scrollSensitivity);
        }
    }
}
