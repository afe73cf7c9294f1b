/*
 * Draws coordinate ticks along the top (x) and left (y) edges of the map for every multiple of 5
 * inside the visible grid, each with a compass label. A gridUpdated event rebuilds the set: it
 * removes indicators whose coordinate left the visible range, adds missing ones from recycle bins
 * and repositions them all. A gridUpdatedLite event only repositions. currentCoordinateIndicators
 * is the record of live indicators for both edges. PositionIndicator maps a grid cell to a
 * position local to the grid rect.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MapGridCoordinateVisualController : MonoBehaviour
{
    public GridController gridController;
    public RectTransform viewport;
    public RectTransform indicatorHolder;

    public GameObject coordinateIndicatorPrefab;
    public GameObject indicatorTextPrefab;

    /// <summary>
    /// Holds both edges together; an indicator is identified by side plus axisCoordinate, and the
    /// scan before each creation keeps that pair unique.
    /// </summary>
    public List<CoordinateIndicator> currentCoordinateIndicators;
    public float indicatorDistanceFromEdge;

    RecycleBin _coordinateIndicatorBin;
    RecycleBin _indicatorTextBin;

    // Use this for initialization
    void Start()
    {
        _coordinateIndicatorBin = RecycleBinManager.GetRecycleBin(coordinateIndicatorPrefab);
        _indicatorTextBin = RecycleBinManager.GetRecycleBin(indicatorTextPrefab);
        gridController.gridUpdated += UpdateCoordinateIndicators;
        gridController.gridUpdatedLite += UpdateCoordinateIndicatorPositions;
    }


    /// <summary>
    /// Inclusive at both ends.
    /// </summary>
    bool isInsideBounds(CoordinateIndicator indicator, int min, int max)
    {
        return indicator.axisCoordinate >= min && indicator.axisCoordinate <= max;
    }

    //so much copypasta
    public void UpdateCoordinateIndicators()
    {
        // Integer division picks the window. For example, globalOffsetX 10 and sizeX 7 give
        // gridMinX 7 and gridMaxX 14, and the creation loop visits 7 to 13.
        int gridMinX = gridController.globalOffsetX - (gridController.sizeX / 2);
        int gridMaxX = gridMinX + gridController.sizeX;
        int gridMinY = gridController.globalOffsetY - (gridController.sizeY / 2);
        int gridMaxY = gridMinY + gridController.sizeY;

        //removing stale ones
        foreach (CoordinateIndicator c in currentCoordinateIndicators.ToArray())
        {
            // Top indicators are checked against the x range and Left indicators against the y
            // range.
            if ((c.side == CoordinateIndicator.indicatorSide.Top && !isInsideBounds(c, gridMinX, gridMaxX)) ||
                (c.side == CoordinateIndicator.indicatorSide.Left && !isInsideBounds(c, gridMinY, gridMaxY)))
            {
                // Each indicator owns one label, so both go back to their bins together.
                _indicatorTextBin.Remove(c.text.gameObject);
                _coordinateIndicatorBin.Remove(c.gameObject);

                currentCoordinateIndicators.Remove(c);
            }
        }


        //create top new ones
        for (int i = gridMinX; i < gridMinX + gridController.sizeX; i++)
        {
            // The C# remainder keeps the sign of i, so -5 % 5 is 0 and -3 % 5 is -3; ticks land on
            // ..., -5, 0, 5, ... on both sides of the origin.
            if (i % 5 == 0)
            {
                bool alreadyExists = false;
                // Both edges share the list, so the side must match as well as the coordinate.
                for (int j = 0; j < currentCoordinateIndicators.Count; j++)
                {
                    if (currentCoordinateIndicators[j].side == CoordinateIndicator.indicatorSide.Top && currentCoordinateIndicators[j].axisCoordinate == i)
                    {
                        alreadyExists = true;
                        break;
                    }
                }

                if (!alreadyExists)
                {
                    //increase bin capacity
                    var newIndicatorObj = _coordinateIndicatorBin.Add();
                    // worldPositionStays is false, so the indicator keeps its prefab-local layout
                    // under this object.
                    newIndicatorObj.transform.SetParent(transform, false);
                    //get data from newIndicatorObj
                    var indData = newIndicatorObj.GetComponent<CoordinateIndicator>();
                    currentCoordinateIndicators.Add(indData);

                    //text increase capacity
                    var newText = _indicatorTextBin.Add();
                    var newTextData = newText.GetComponent<CoordinateText>();
                    // The label goes under indicatorHolder rather than under the indicator, and it
                    // tracks the indicator through followTransform.
                    newText.transform.SetParent(indicatorHolder);
                    try
                    {
                        newTextData.followTransform = indData.rectTransform;
                    }
                    catch
                    {
                        print(newTextData.followTransform);
                        print(indData.rectTransform);
                    }
                    indData.text = newTextData;
                    // For example, 12 becomes "12 E", -7 becomes "7 W" and 0 becomes "0 E".
                    newTextData.text.text = i >= 0 ? i + " E" : -i + " W";
                    // The label sits 15 units above its indicator.
                    newTextData.offset = new Vector3(0, 15f, 0);


                    indData.mapGridCoordinateVisualController = this;
                    //set indicatorside
                    indData.side = CoordinateIndicator.indicatorSide.Top;
                    indData.axisCoordinate = i;
                    indData.distanceFromEdge = indicatorDistanceFromEdge;
                    // Placed once here; every indicator is repositioned again at the end of the
                    // method.
                    indData.UpdatePosition();
                }
            }
        }

        //create left new ones
        for (int i = gridMinY; i < gridMinY + gridController.sizeY; i++)
        {
            if (i % 5 == 0)
            {
                bool alreadyExists = false;
                for (int j = 0; j < currentCoordinateIndicators.Count; j++)
                {
                    if (currentCoordinateIndicators[j].side == CoordinateIndicator.indicatorSide.Left && currentCoordinateIndicators[j].axisCoordinate == i)
                    {
                        alreadyExists = true;
                        break;
                    }
                }

                if (!alreadyExists)
                {
                    //increase bin capacity
                    var newIndicatorObj = _coordinateIndicatorBin.Add();
                    newIndicatorObj.transform.SetParent(transform, false);
                    //get data from newIndicatorObj
                    var indData = newIndicatorObj.GetComponent<CoordinateIndicator>();
                    currentCoordinateIndicators.Add(indData);

                    //text increase capacity
                    var newText = _indicatorTextBin.Add();
                    var newTextData = newText.GetComponent<CoordinateText>();
                    newText.transform.SetParent(indicatorHolder);
                    newTextData.followTransform = indData.rectTransform;
                    indData.text = newTextData;
                    // For example, 5 becomes "5 N" and -10 becomes "10 S".
                    newTextData.text.text = i >= 0 ? i + " N" : -i + " S";
                    newTextData.offset = new Vector3(-15f, 0, 0);
                    // Rotated 90 degrees about z so the label runs along the left edge, 15 units
                    // to the left of its tick.
                    newTextData.thisTransform.Rotate(new Vector3(0, 0, 1), 90);


                    indData.mapGridCoordinateVisualController = this;
                    //set indicatorside
                    indData.side = CoordinateIndicator.indicatorSide.Left;
                    indData.axisCoordinate = i;
                    indData.distanceFromEdge = indicatorDistanceFromEdge;
                    indData.UpdatePosition();
                }
            }
        }
        // Survivors need new positions too, because the offset or size that triggered this update
        // moves every cell.
        UpdateCoordinateIndicatorPositions();
    }

    public void UpdateCoordinateIndicatorPositions()
    {
        foreach (CoordinateIndicator i in currentCoordinateIndicators)
        {
            i.UpdatePosition();
        }
    }

    public void PositionIndicator(RectTransform indicator, int x, int y)
    {
        // startX shifts the coordinate so the offset cell maps to the middle slot. For example,
        // with nodeWidth 100, sizeX 7, globalOffsetX 10 and x 10: startX is -7, localX is 50 +
        // 100·3 = 350, xOffset is 0 and the grid width is 700, so the final x is 350 − 350 = 0,
        // the grid centre.
        float startX = -gridController.globalOffsetX + Mathf.Floor(gridController.sizeX / 2f);
        float startY = -gridController.globalOffsetY + Mathf.Floor(gridController.sizeY / 2f);
        float localX = gridController.nodeWidth / 2f + gridController.nodeWidth * (x + (startX));
        float localY = gridController.nodeHeight / 2f + gridController.nodeHeight * (y + (startY));

        // Zero for odd sizes. For even sizes it is half a node, which moves everything back by
        // half a cell.
        float xOffset = ((float)-(gridController.sizeX % 2) + 1) * gridController.nodeWidth / 2f;
        float yOffset = ((float)-(gridController.sizeY % 2) + 1) * gridController.nodeHeight / 2f;

        indicator.localPosition = new Vector3(localX, localY) + new Vector3(-gridController.rectTransform.rect.width / 2f - xOffset, -gridController.rectTransform.rect.height / 2f - yOffset);
    }
}
