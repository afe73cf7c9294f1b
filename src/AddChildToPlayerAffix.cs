/*
 * While applied, moves an existing object under the player at the set local offset and shows it;
 * removal hides it and puts it back under its saved parent at local position zero.
 */
using UnityEngine;

public class AddChildToPlayerAffix : ItemAffix
{
    public GameObject gameObjectToMove;
    public Vector3 offset;

    Transform _initialParent;

    public override void ApplyEffect()
    {
        _initialParent = gameObjectToMove.transform.parent;
        gameObjectToMove.transform.parent = Player.instance.transform;
        gameObjectToMove.transform.localPosition = offset;
        gameObjectToMove.SetActive(true);
    }

    public override void RemoveEffect()
    {
        gameObjectToMove.SetActive(false);
        gameObjectToMove.transform.parent = _initialParent;
        gameObjectToMove.transform.localPosition = Vector3.zero;
    }
}
