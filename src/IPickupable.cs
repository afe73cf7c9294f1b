using UnityEngine;

/// <summary>
/// Parameterless, so the pickup learns nothing about who picked it up.
/// </summary>
public interface IPickupable {

	// Method for handling the pickup of a pickup
	void OnPickupInteraction();
	
}
