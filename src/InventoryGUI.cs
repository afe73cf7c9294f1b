/*
 * The scrollable inventory window, reachable through a static instance set in OnAwake.
 */
using UnityEngine;


[RequireComponent(typeof(PlaceObjectOnClick))]
public class InventoryGUI : ScrollableWindow
{
    public static InventoryGUI instance;

    protected override void OnAwake()
    {
        base.OnAwake();
        instance = this;
    }
}
