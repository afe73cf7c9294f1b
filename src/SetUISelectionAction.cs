/*
 * Selects a UI object when run, preferring the configured target and otherwise using a game object
 * taken from the action parameter.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using LansaTor;

public class SetUISelectionAction : MonoBehaviour, IAction
{
    public GameObject targetSelection;

    public void DoAction(object o)
    {
        if (targetSelection != null)
        { 
            EventSystem.current.SetSelectedGameObject(targetSelection);
        }
        else if (o != null)
        {
            var go = o.GetGameObject();
            // Selection stays unchanged if the parameter yields no game object.
            if (go != null)
            {
                EventSystem.current.SetSelectedGameObject(go);
            }
        }
    }
}
