/*
 * Finds the spawned boat nearest the player by squared distance across BoatMaster's boat
 * references and boards it through its BoatInteractionModel. As a condition it passes only while
 * some boat is spawned; as an action it does nothing when no boat or no interaction model is
 * found.
 */
using UnityEngine;

public class TeleportPlayerToNearestBoatAction : Condition, IAction
{
	public void DoAction(object o)
	{
		TeleportPlayerToBoat();
	}

	public override bool OnCheckCondition(object o)
	{
		return GetNearestBoat() != null;
	}

	public void TeleportPlayerToBoat()
	{
		GameObject boat = GetNearestBoat();
		if (boat != null)
		{
			BoatInteractionModel bim = boat.GetComponentInChildren<BoatInteractionModel>();
			if (bim)
			{
				bim.BoardBoat();
			}
		}
	}

	private GameObject GetNearestBoat()
	{
		Vector3 playerLoc = Player.instance.transform.position;
		GameObject nearestBoat = null;
		float nearestSqrDistance = float.MaxValue;
		foreach (BoatPrefabReference bpr in BoatMaster.instance.boatPrefabReferences)
		{
			if(bpr.currentlySpawnedBoat != null)
			{
				// Squared distance keeps the same ordering as true distance without a square root.
				float sqrDistance = (bpr.currentlySpawnedBoat.transform.position - playerLoc).sqrMagnitude;
				if (sqrDistance < nearestSqrDistance)
				{
					nearestBoat = bpr.currentlySpawnedBoat;
					nearestSqrDistance = sqrDistance;
				}
			}
		}

		return nearestBoat;
	}
}
