/*
 * Puts every Item found on this object and its children into the inventory, either right away in
 * Start or once the save system reports that loading is complete.
 */
using UnityEngine;

public class AddChildrenToInventory : MonoBehaviour {
	public bool waitForLoadComplete = true;
	public int stackSize = 1;

	void Start () {
		if(waitForLoadComplete){
			SaveMaster.instance.loadCompleteEvent += AddItems;
		}
		else{
		AddItems();
		}
	}

	private void AddItems(){
		SaveMaster.instance.loadCompleteEvent -= AddItems;

		Item[] items = GetComponentsInChildren<Item>();
		foreach(Item item in items){
			// A stackSize of zero or less leaves each stackable item's own stack size unchanged.
			if(item.isStackable && stackSize >0){
				item.stackSize = stackSize;
			}
			Inventory.instance.AddItem(item);
		}
	}
}
