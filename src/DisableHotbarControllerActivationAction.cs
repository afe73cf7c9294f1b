/*
 * Sets the first ActivateGameObjectAction on the referenced object to deactivate and the second to
 * activate.
 */
using UnityEngine;

public class DisableHotbarControllerActivationAction : MonoBehaviour, IAction
{

    public GameObject controllerActiveActions;

    void Awake()
    {
        
    }

    public void DoAction(object o)
    {
        ActivateGameObjectAction[] activeActions = controllerActiveActions.GetComponents<ActivateGameObjectAction>();
        // Expects at least two such components, in this component order.
        if(activeActions[0] && activeActions[1])
        {
            activeActions[0].deactivate = true;
            activeActions[1].deactivate = false;
        }
    }
}
