/*
 * Drives a UI element's state as a reversible action. Do and undo share one helper whose undo flag
 * inverts the On and Off cases, while Toggle flips the state either way.
 */
using UnityEngine;

public class SetUIElementStateAction : MonoBehaviour, IReversibleAction 
{
    public UIElement element;
    public SwitchType switchType;

    public void DoAction(object o)
    {
        SetState(false);
    }

    public void UndoAction(object o)
    {
        SetState(true);
    }

    void SetState(bool undo)
    {
        if (element == null)
        {
            // Falls back to a UIElement on this object; with none found, both do and undo do
            // nothing.
            element = GetComponent<UIElement>();
        }

        if (element == null)
        {
            return;
        }

        switch (switchType)
        {
            // On sets true when done and false when undone, and Off is the mirror image.
            case SwitchType.On:
                element.SetState(!undo);
                break;
            case SwitchType.Off:
                element.SetState(undo);
                break;
            case SwitchType.Toggle:
                element.ToggleState();
                break;
            default:
                break;
        }
    }
}
