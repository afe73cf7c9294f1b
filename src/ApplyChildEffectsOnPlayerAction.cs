/*
 * Moves the child effects under this transform onto the player singleton.
 */
using UnityEngine;

public class ApplyChildEffectsOnPlayerAction : MonoBehaviour, IAction
{

    public void DoAction(object o)
    {
        Effect.TransferChildEffects(transform, Player.instance.transform);
    }

}
