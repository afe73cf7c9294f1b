/*
 * Sets the event system's selected object to the target on every run, with no checks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SetSelectedUIAction : MonoBehaviour, IAction 
{
    public GameObject target;

    public void DoAction(object o)
    {
        EventSystem.current.SetSelectedGameObject(target);
    }
}
