using UnityEngine;

/// <summary>
/// The buff stays on the unit because removal does not undo it.
/// </summary>
public class ModiftyStatPermanantlyEffect : BuffStats {

	protected override void OnRemove() {
		//do nothing if this is removed in the future
	}

}
