/*
 * Jumps the map so the typed x and y become the grid's global offset, then rebuilds the grid. If
 * either field fails to parse, including empty or out-of-range text, both values fall back to 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MapJumpToXY : MonoBehaviour {
    public GridController gridController;
    public InputField xInputField;
    public InputField yInputField;

    public void JumpToXY()
    {
        int x, y;
        try
        {
            x = int.Parse(xInputField.text);
            y = int.Parse(yInputField.text);
        }
        catch (Exception)
        {
            x = 0;
            y = 0;
        }
        gridController.globalOffsetX = x;
        gridController.globalOffsetY = y;
        gridController.InitGrid();
    }
}
