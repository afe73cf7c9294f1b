using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Gives an endless scroll by shifting the grid one cell whenever the content moves more than one
/// node from its anchor, then snapping the scroll back.
/// </summary>
public class MapScrollRectController : MonoBehaviour {

    public CustomScrollRect scrollRect;
    public GridController gridController;

    public int minGridSize = 5;
    public int maxGridSize = 20;

    public float centerX;
    public float centerY;
    public float centerParentX;
    public float centerParentY;

    public float minRectWidth;
    public float maxRectWidth;

    public float minNodeWidth;
    public float maxNodeWidth;

    float lastZoomWidth = -1;
    RectTransform rectTransform;

    // Use this for initialization
    void Start () {
        if (!rectTransform) { rectTransform = gameObject.GetComponent<RectTransform>(); }
        // Zoom bounds follow the viewport width once at start, so later viewport resizes do not
        // update them.
        minRectWidth = scrollRect.viewport.rect.width * 0.95f;
        maxRectWidth = scrollRect.viewport.rect.width * 1.41f;
    }

    // Update is called once per frame
    void Update () {
        centerX = rectTransform.rect.width / 2f;
        centerY = rectTransform.rect.height / 2f;


        float anchorX = rectTransform.anchoredPosition.x;
        float anchorY = rectTransform.anchoredPosition.y;


        // Past one node of drag, the data shifts one cell and the scroll position resets to the
        // middle (normalized 0.5, the content on its anchor), so content stays within about a node
        // of centre.
        if (anchorX > gridController.nodeWidth)
        {
            scrollRect.CustomSetHorizontalNormalizedPosition(0.5f);
            gridController.ShiftGridLeft(1);
        }
        else if (anchorX < -gridController.nodeWidth)
        {
            scrollRect.CustomSetHorizontalNormalizedPosition(0.5f);
            gridController.ShiftGridRight(1);
        }

        if (anchorY > gridController.nodeHeight)
        {
            scrollRect.CustomSetVerticalNormalizedPosition(0.5f);
            gridController.ShiftGridDown(1);
        }
        else if (anchorY < -gridController.nodeHeight)
        {
            scrollRect.CustomSetVerticalNormalizedPosition(0.5f);
            gridController.ShiftGridUp(1);
        }
    }

    /// <summary>
    /// Grid sizes are kept odd so one cell always sits at the centre; an even X adds a node's width
    /// of breathing room.
    /// </summary>
    public void ResizeMap(float sizeMultiplier)
    {
        //resize grid size/grid amount
        //resize size for breathing room at edges

        //LAME HACK TO ENSURE WE MAINTAIN A CENTER COORDINATE AS ZOOM STEP CHANGES
        int breathingRoom = 0;
        int newGridSizeX = Mathf.RoundToInt(sizeMultiplier * gridController.sizeX);
        if (newGridSizeX % 2 == 0)
        {
            newGridSizeX += 1;
            breathingRoom = 1;
        }

        int newGridSizeY = Mathf.RoundToInt(sizeMultiplier * gridController.sizeY);
        if (newGridSizeY % 2 == 0)
        {
            newGridSizeY += 1;
        }

        float resizeMultiplier = (scrollRect.viewport.rect.width * sizeMultiplier + (breathingRoom * gridController.nodeWidth)) / scrollRect.viewport.rect.width;
        rectTransform.sizeDelta = rectTransform.rect.size * resizeMultiplier;
        //set the grid size
        gridController.SetGridSize(newGridSizeX, newGridSizeY);

        lastZoomWidth = gridController.nodeWidth;
    }

    public void ZoomMap(float zoomAmount)
    {
        // Width limits act per node; an over-limit step is clamped to land exactly on min or max.
        float zoomedWidth = gridController.nodeWidth + (gridController.nodeWidth * zoomAmount);

        //if node not within zoom size constraints, set zoomAmount to max/min limit
        if (zoomedWidth < minNodeWidth && zoomAmount < 0)
        {
            zoomAmount = minNodeWidth / gridController.nodeWidth - 1f;
            rectTransform.sizeDelta = rectTransform.sizeDelta + rectTransform.sizeDelta * zoomAmount;
        }
        else if (zoomedWidth > maxNodeWidth && zoomAmount > 0)
        {
            zoomAmount = maxNodeWidth / gridController.nodeWidth - 1f;
            rectTransform.sizeDelta = rectTransform.sizeDelta + rectTransform.sizeDelta * zoomAmount;
        }
        else
        {
            rectTransform.sizeDelta = rectTransform.sizeDelta + rectTransform.sizeDelta * zoomAmount;
        }

        TryAutoZoom();
        gridController.RefreshGrid(false);
    }

    /// <summary>
    /// Adds cells when the content shrinks below the viewport and removes them when it grows past
    /// twice the viewport; both resize to about 1.2 viewports, rounded up to whole nodes.
    /// </summary>
    public void TryAutoZoom()
    {
        if (lastZoomWidth == -1)
        {
            lastZoomWidth = gridController.nodeWidth;
        }

        float newWidth = scrollRect.viewport.rect.width * 1.2f;
        //if width is less than inner viewport by x amount
        if (rectTransform.rect.width < scrollRect.viewport.rect.width * 0.99f)
        {
            //expand
            if (gridController.sizeX < maxGridSize)
            {
                float resizePercent = Mathf.Ceil(newWidth / gridController.nodeWidth) * gridController.nodeWidth / rectTransform.rect.width;
                ResizeMap(resizePercent);

            }
        }
        //else if it's greater than the padding + outer viewport, reduce the size by x
        else if (rectTransform.rect.width > scrollRect.viewport.rect.width * 2 && gridController.sizeX > minGridSize)
        {
            //reduce
            float resizePercent = Mathf.Ceil(newWidth / gridController.nodeWidth) * gridController.nodeWidth / rectTransform.rect.width;
            ResizeMap(resizePercent);
        }
    }


    public void CenterScrollRectInViewport()
    {
        scrollRect.CustomSetHorizontalNormalizedPosition(0.5f);
        scrollRect.CustomSetVerticalNormalizedPosition(0.5f);
    }
}
