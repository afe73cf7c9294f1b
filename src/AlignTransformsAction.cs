/*
 * Moves an object to the world position and rotation of locationTransform. If no object to move is
 * set, it moves its own transform.
 */
using UnityEngine;




public class AlignTransformsAction : MonoBehaviour, IAction
{
    public Transform transformToMove;
    public Transform locationTransform;

    public void DoAction(object o)
    {
        if (transformToMove == null)
        {
            // This default is stored in the field, so later calls reuse this transform.
            transformToMove = transform;
        }
        if (locationTransform)
        {
            transformToMove.position = locationTransform.position;
            transformToMove.rotation = locationTransform.rotation;
        }
        else
        {
            Debug.LogError(name + " AlignTransformsAction requires location transform reference", this);
        }
    }
}
