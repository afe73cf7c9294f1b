/*
 * Tests the inventory for the required item counts, with not inverting the result; the list is
 * also exposed as itemList.
 */
using UnityEngine;

public class PlayerHasItemsCondition : Condition, IItemsList {
	public bool not;
	public bool or;
	public ItemCount[] requiredItems;

	public override bool OnCheckCondition (object o) {
		if (!or) {
			return Inventory.instance.HasItems(requiredItems) ^ not;
		}
		// With or set, the first count the inventory holds decides; if none is held the result is
		// not.
		foreach (var ic in requiredItems) {
			if (Inventory.instance.HasItem(ic))
				return !not;
		}
		return not;
	}

	#region IItemsList implementation

	public ItemCount[] itemList {
		get {
			return requiredItems;
		}
	}
	#endregion
}
