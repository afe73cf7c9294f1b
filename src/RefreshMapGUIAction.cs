/*
 * Alternates on each DoAction: the first call marks the map open and rebuilds the grid, the next
 * saves the map and marks it closed. Without a gridController nothing happens and the flag stays
 * unchanged.
 */
using UnityEngine;

public class RefreshMapGUIAction : MonoBehaviour, IAction
{

    public GridController gridController;
    bool isMapOpen = false;

    public void DoAction(object o)
    {
        if (gridController != null)
        {
            if (isMapOpen)
            {
                SaveMaster.Save(gridController.map);
                isMapOpen = false;
            }
            else
            {
                isMapOpen = true;
                gridController.InitGrid();
            }
        }
        
    }
}
