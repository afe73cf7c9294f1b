/*
 * Sets a grid controller's global offset and re-initializes the grid so the new offset takes
 * effect.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class SetGridControllerOffsetAction : MonoBehaviour, IAction {
    public GridController gridController;
    public GridPosition offset;

    public virtual void DoAction(object o)
    {
        gridController.globalOffsetX = offset.x;
        gridController.globalOffsetY = offset.y;
        // InitGrid runs after both offsets are written.
        gridController.InitGrid();
    }

    /// <summary>
    /// Reports a missing gridController as soon as the object starts.
    /// </summary>
    public void Start()
    {
        this.AssertNotNull(gridController);
    }
}
