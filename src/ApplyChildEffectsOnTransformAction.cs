using UnityEngine;

/// <summary>
/// Moves child effects between two transforms. Either end defaults to this transform, and that
/// default stays in the field.
/// </summary>
public class ApplyChildEffectsOnTransformAction : MonoBehaviour, IAction
{

    public Transform from;
    public Transform to;

    public void DoAction(object o)
    {
        if (!from)
        {
            from = transform;
        }
        if (!to)
        {
            to = transform;
        }

        Effect.TransferChildEffects(from, to);
    }
}
