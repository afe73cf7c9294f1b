using UnityEngine;

/// <summary>
/// What the fishing parts share: the bobber that is fishing, the bait equipped, the fishing stats
/// and the pick of the fish that bites.
/// </summary>
public class FishingMaster : MonoBehaviour {
	public static FishingMaster instance;

	public FishingStats fishingStats;

	/// <summary>
	/// Set by a FishCatcher while it fishes, and cleared when it stops.
	/// </summary>
	[HideInInspector]
	public FishCatcher currentFishCatcher;

	/// <summary>
	/// The equipped item tagged Bait, or null.
	/// </summary>
	public Item currentBait {
		get {
			return Inventory.instance.activeItemContainer.GetItemWithTag(ItemTag.Bait);
		}
	}

	void Awake() {
		instance = this;
		if (!fishingStats) {
			fishingStats = GetComponent<FishingStats>();
		}
	}

	/// <summary>
	/// Picks by weight among the CatchableFishNodes under this object whose Conditions pass (for
	/// example the bait or the bobber's speed), or null when none does. Each stat a node is modified
	/// by raises its weight by that stat in percent: weight 2 with a bonus of 50 counts as 3.
	/// </summary>
	public CatchableFishNode ChooseFish() {
		WeightedSelector<CatchableFishNode> selector = new WeightedSelector<CatchableFishNode>();
		foreach (CatchableFishNode node in GetComponentsInChildren<CatchableFishNode>()) {
			if (Conditional.CheckConditionsOnGameObject(node.gameObject)) {
				float bonus = 0f;
				foreach (FishingStat stat in node.modifiedByStat) {
					bonus += fishingStats.GetStat(stat);
				}
				selector.Add(node, node.weight * (1f + bonus / 100f));
			}
		}
		return selector.Select();
	}
}
