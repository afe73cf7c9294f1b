/*
 * Sets the first ActivateGameObjectAction on the referenced object to activate and the second to
 * deactivate.
 */
using UnityEngine;

public class DisableHotbarMouseActivationAction : MonoBehaviour, IAction
{

    public GameObject mouseActiveActions;

    void Awake()
    {

    }

    public void DoAction(object o)
    {
        ActivateGameObjectAction[] activeActions = mouseActiveActions.GetComponents<ActivateGameObjectAction>();
        // Expects at least two such components, in this component order.
        if (activeActions[0] && activeActions[1])
        {
            activeActions[0].deactivate = false;
            activeActions[1].deactivate = true;
        }
    }
}
