using UnityEngine;
using UnityEngine.EventSystems;
using UI;

/// <summary>
/// Action run from the map grid: selects the node under the global offset, creating it first if
/// that cell is empty, then hands control to the node edit menu.
/// </summary>
public class SelectOrCreateIslandAction : MonoBehaviour, IAction
{
    public GridController gridController;
    public MapGamepadController mapGamepadController;
    public GameObject targetSelection;

    public void DoAction(object o)
    {
        //If the node is new, create one
        GridNode node = gridController.GetNodeAt(gridController.globalOffsetX, gridController.globalOffsetY);        
        if (node == null)
        {
            // AddNode must return the new node, since it is selected right after without a null
            // check.
            node = gridController.AddNode(new GridPosition(gridController.globalOffsetX, gridController.globalOffsetY));
        }
               
        //Select the node and the menu
        node.SelectNode();

        //Configure the map itself
        mapGamepadController.SetGamepadMapSelection(false);

        //Set the new address for the menu
        EventSystem.current.SetSelectedGameObject(targetSelection);
        // Map selection is switched off before the node edit input context is pushed, so the map
        // stops handling the D-pad while the menu is open.
        SaltInputManager.instance.AddContext(mapGamepadController.nodeEditInputContext);
    }
}
