/*
 * On activation, saves the local position of the hand's grandparent transform and shifts it by
 * Offset; on deactivation, restores the saved position.
 */
using UnityEngine;
using InstantiatableInx;

public class PositionHandOnActivate : MonoBehaviour
{
    public Vector3 Offset;

    Vector3 _initPos;

	public void OnActivateItem()
	{
		print("activated");

        Transform playerTransform = Player.GetHandTransform().parent.parent;
        print(playerTransform.name);
        _initPos = playerTransform.localPosition;
        playerTransform.localPosition += Offset;
	}
	
	public void OnDeactivateItem()
	{
        Transform playerTransform = Player.GetHandTransform().parent.parent;
        playerTransform.localPosition = _initPos;
	}
}
