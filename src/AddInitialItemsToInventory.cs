/*
 * Gives the child Items to the inventory once per save: Start checks the flag, and when loading
 * completes the flag is set and saved before the items are added.
 */
using UnityEngine;

public class AddInitialItemsToInventory : MonoBehaviour {
	void Start () {
		if(!SaveFlags.instance.HasFlag("AddedInitialInventoryItems")){
			SaveMaster.instance.loadCompleteEvent += OnLoadComplete;
		}
	}

	private void OnLoadComplete(){
		SaveMaster.instance.loadCompleteEvent -= OnLoadComplete;

		SaveFlags.instance.AddFlag("AddedInitialInventoryItems");
		SaveMaster.Save(SaveFlags.instance);

		Item[] items = GetComponentsInChildren<Item>();
		Inventory.instance.AddItems(items);
	}
}
