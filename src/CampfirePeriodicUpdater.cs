/*
 * Refreshes the linked campfire's light and particles on each periodic tick.
 */
using UnityEngine;

public class CampfirePeriodicUpdater : PeriodicUpdater {

	public Campfire campfire;

	protected override void OnUpdate () {
		campfire.UpdateVisuals();
	}
}
