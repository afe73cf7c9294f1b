/*
 * Item container that accepts only crafting ingredients or just-crafted items, and reloads saved
 * contents marked as just crafted.
 */
using UnityEngine;

public class CraftingItemContainer : SavableItemContainer {

	public override bool CanAddItem (Item item) {
		if (item.GetComponent<CraftingItem>()) {
			return true;
		}
		if (item.tags.Contains(ItemTag.JustCrafted)) {
			return true;
		}
		// Any other item is refused with an on-screen message.
		GUIMaster.ShowInfoText("There is nothing to craft with that item");
		return false;
	}

	public override bool RemoveItem (Item item) {
		// Clearing the mark means a removed item can only be re-added if it has a CraftingItem.
		item.tags.Remove(ItemTag.JustCrafted);
		return base.RemoveItem(item);
	}

	public override void OnLoad (string saveStringPrefix) {
		var guideTable = SaveMaster.instance.itemReferenceTable;
		string myPreString = saveStringPrefix + SavePrefixTag;
		int count = PlayerPrefs.GetInt(myPreString + "Count");
		for (int i = 0; i < count; i++) {
			string key = myPreString + i + "ID";
			// Indices with no saved ID, or whose ID has no prefab, are skipped.
			if (PlayerPrefs.HasKey(key)) {
				int id = PlayerPrefs.GetInt(key);
				int stackSize = PlayerPrefs.GetInt(myPreString + i + "StackSize");
				GameObject prefab = guideTable.GetPrefab(id);
				if (prefab) {
					GameObject itemObj = Instantiate(prefab);
					Item item = itemObj.GetComponent<Item>();
					item.stackSize = stackSize;
					// Loaded items get the just-crafted mark so CanAddItem accepts them even
					// without a CraftingItem.
					item.tags.Add(ItemTag.JustCrafted);

					AddItem(item);
				}
			}
		}
	}
}
