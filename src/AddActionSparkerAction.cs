/*
 * Adds a new ActionSparkerAction to the target object and wires it to this object or the given
 * targets. When destroyAfterUse is set, it also adds a component that removes the sparker after
 * use. Each call adds another pair of components.
 */
using UnityEngine;

public class AddActionSparkerAction : MonoBehaviour, IAction
{
    [Tooltip("Gameobject on which to add the action sparker action.")]
    public GameObject targetGameObject;

    [Tooltip("Gameobject for action sparker action to target. This gameObject if null.")]
    public GameObject actionSparkerTarget;

    [Tooltip("Gameobject for action sparker action's 'condition not met' target.")]
    public GameObject conditionsNotMetTarget;

    public bool destroyAfterUse;

    public void DoAction(object o)
    {
        if (this.AssertNotNull(targetGameObject))
        {
            var actionSparkerAction = targetGameObject.AddComponent<ActionSparkerAction>();
            // With no explicit sparker target, the sparker runs the actions on this object.
            if (actionSparkerTarget != null)
            {
                actionSparkerAction.actionGameObject = actionSparkerTarget;
            }
            else
            {
                actionSparkerAction.actionGameObject = gameObject;
            }

            // The "conditions not met" target is only assigned when one is given; otherwise the
            // new component keeps its own default.
            if (conditionsNotMetTarget != null)
            {
                actionSparkerAction.conditionsNotMetActions = conditionsNotMetTarget;
            }

            if (destroyAfterUse)
            {
                //add destroy action
                var destroyAction = targetGameObject.AddComponent<DestroyComponentAction>();

                // The component to remove is named by a string, so this must match the
                // ActionSparkerAction type name.
                destroyAction.componentType = "ActionSparkerAction";
                destroyAction.selfDestruct = true;
            }
        }
    }
}
