/*
 * Adds this object's Item to the inventory, either now or after the save load finishes, and then
 * destroys this component.
 */
using UnityEngine;

public class AddToInventory : MonoBehaviour {
	public bool waitForLoadComplete = true;
	public int stackSize = 1;

	void Start () {
		if(waitForLoadComplete){
			SaveMaster.instance.loadCompleteEvent += AddItem;
		}
		else{
			AddItem();
		}
	}
	
	private void AddItem(){
		SaveMaster.instance.loadCompleteEvent -= AddItem;
		
		Item item = GetComponent<Item>();
		if(item){
			// The stack size is overridden only for stackable items, and only when stackSize is
			// positive.
			if(item.isStackable && stackSize >0){
				item.stackSize = stackSize;
			}
			Inventory.instance.AddItem(item);
		}
		
		Destroy(this);
	}
}
