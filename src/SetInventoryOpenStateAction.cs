/*
 * Shows, hides or toggles the inventory UI based on switchType.
 */
using UnityEngine;
public class SetInventoryOpenStateAction : MonoBehaviour, IAction
{
    public SwitchType switchType;

    public void DoAction(object o)
    {
        switch(switchType)
        {
            case SwitchType.On:
                InventoryUI.instance.Show();
                break;
            case SwitchType.Off:
                InventoryUI.instance.Hide();
                break;
            // Any switchType other than On or Off toggles the current state.
            default:
                InventoryUI.instance.ToggleState();
                break;
        }
    }
}
