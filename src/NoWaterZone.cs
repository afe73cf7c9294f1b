/*
 * A trigger volume that mutes PlayerSwim's water handling while any player collider is inside it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Collider))]
public class NoWaterZone : MonoBehaviour
{
	/// <summary>
	/// Counting colliders releases the zone only after the last one leaves, and OnTriggerExit keeps
	/// the count from going below zero.
	/// </summary>
	int playerCollidersInside;

	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == "PlayerPart" || other.tag == "Player")
		{
			playerCollidersInside++;
			// Every entering collider calls EnterNoWaterZone, but PlayerSwim stores zones in a
			// set, so repeated calls add nothing.
			SetWaterInteractionState(false);
		}
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.tag == "PlayerPart" || other.tag == "Player")
		{
			playerCollidersInside = Mathf.Max(0, playerCollidersInside - 1);
			if (playerCollidersInside == 0)
			{
				SetWaterInteractionState(true);
			}
		}
	}

	void SetWaterInteractionState(bool newState)
	{
		if (newState)
		{
			PlayerSwim.instance.LeaveNoWaterZone(this);
		}
		else
		{
			PlayerSwim.instance.EnterNoWaterZone(this);
		}
	}
}
