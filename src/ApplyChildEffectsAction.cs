/*
 * Moves the child effects under this transform to the object passed as the action argument. An
 * argument that yields no game object is logged as an error.
 */
using UnityEngine;

public class ApplyChildEffectsAction : MonoBehaviour, IAction
{

    public void DoAction(object o)
    {
        GameObject target = o.GetGameObject();
        if (target != null)
        {
            Effect.TransferChildEffects(transform, target.transform);
        }
        else
        {
            Debug.LogError(name + " ApplyChildEffectsAction requires a transform or game object to be passed as an action parameter.", this);
        }
    }

}
