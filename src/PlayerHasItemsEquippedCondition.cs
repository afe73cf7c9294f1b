/*
 * Runs CompareMany over the prefabs with not and or, testing whether the active container holds an
 * item with each prefab's Item id.
 */
using UnityEngine;

public class PlayerHasItemsEquippedCondition : Condition {

	public GameObject[] itemPrefabs;
	public bool not;
	public bool or;

	public override bool OnCheckCondition (object o) {
		return itemPrefabs.CompareMany(not, or, prefab => {
			Item itemObj = Inventory.instance.activeItemContainer.GetItemWithID(prefab.GetComponent<Item>().id);
			return itemObj != null;
		});
	}
}
