/*
 * Each time the player's grid location changes, compares the distance to the closest island with
 * gridDistance. It starts this object's events if the comparison holds and ends them if it does
 * not.
 */
using UnityEngine;

public class DistanceFromIslandEventStarter : EventStarter {
	public CompareType compareType;
	public int gridDistance = 1;

	protected override void Start() {
		base.Start();
		if (IslandPlacement.instance) {
			IslandPlacement.instance.playerGridLocChangedEvent += OnPlayerGridLocChanged;
		}
	}

	void OnPlayerGridLocChanged() {
		int dist = IslandPlacement.instance.closestIslandDistance;
		if (CompareHelper.Compare(dist,gridDistance,compareType)) {
			StartEvents();
		} else {
			EndEvents();
		}
	}


}
