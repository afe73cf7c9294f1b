/*
 * Passes when the active item container holds an item with the prefab's Item id, inverted by not.
 */
using UnityEngine;

public class PlayerHasItemEquippedCondition : Condition {

	public GameObject itemPrefab;
	public bool not;

	public override bool OnCheckCondition (object o) {
		Item itemObj = Inventory.instance.activeItemContainer.GetItemWithID(itemPrefab.GetComponent<Item>().id);
		if (itemObj) {
			return !not;
		}
		return not;
	}
}
