/*
 * Moves UI selection to a chosen object when run.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SetSelectedGameObjectAction : MonoBehaviour, IAction
{
    public GameObject newSelected;

    public void DoAction(object o)
    {
        // The change is skipped while a selection is already in progress, so no nested selection
        // is attempted.
        if (!EventSystem.current.alreadySelecting)
        {
            EventSystem.current.SetSelectedGameObject(newSelected);
        }
    }
}
