/*
 * Pins a coordinate label to one edge of the map viewport. UpdatePosition asks the grid controller
 * to place the indicator at its grid coordinate along one axis. Every LateUpdate then overrides
 * the other axis so the indicator stays distanceFromEdge inside the viewport's world-space edge,
 * and finally moves the attached CoordinateText to follow it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoordinateIndicator : MonoBehaviour
{
    public indicatorSide side;
    public axisLock axis;
    public CoordinateText text;
    public MapGridCoordinateVisualController mapGridCoordinateVisualController;
    public RectTransform rectTransform;
    [HideInInspector]
    public float distanceFromEdge;
    public int axisCoordinate;

    public enum indicatorSide { Top, Bottom, Left, Right };
    public enum axisLock { XLocked, YLocked };

    public void UpdatePosition() {
        // Left and right indicators pass the coordinate as the second argument with zero as the
        // first; top and bottom indicators swap the two.
        if ((side == indicatorSide.Left) || (side == indicatorSide.Right)) {
            mapGridCoordinateVisualController.PositionIndicator(rectTransform, 0, axisCoordinate);
        }
        else {
            mapGridCoordinateVisualController.PositionIndicator(rectTransform, axisCoordinate, 0);
        }
    }

    
    // Update is called once per frame
    void LateUpdate ()
    {
        // GetWorldCorners fills bottom-left, top-left, top-right and bottom-right in that order,
        // so index 0 gives the bottom and left edges and index 2 the top and right edges.
        Vector3[] corners = new Vector3[4];
        mapGridCoordinateVisualController.viewport.GetWorldCorners(corners);
        if (side == indicatorSide.Bottom) {
            rectTransform.position = new Vector3(rectTransform.position.x, corners[0].y + distanceFromEdge);
        }
        else if (side == indicatorSide.Top) {
            rectTransform.position = new Vector3(rectTransform.position.x, corners[2].y - distanceFromEdge);
        }
        else if (side == indicatorSide.Left) {
            rectTransform.position = new Vector3(corners[0].x + distanceFromEdge, rectTransform.position.y);
        }
        else {
            rectTransform.position = new Vector3(corners[2].x - distanceFromEdge, rectTransform.position.y);
        }
        // The text is moved after the indicator, so it follows this frame's position rather than
        // the last one.
        text.UpdatePosition();
        
    }
}
