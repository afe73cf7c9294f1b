/*
 * Adds this object's Item to the boat window's container, either immediately or after loading
 * completes, and then removes this component so it runs only once.
 */
using UnityEngine;

public class AddToBoats : MonoBehaviour {
	public bool waitForLoadComplete = true;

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
			BoatWindow.instance.itemContainer.AddItem(item);
		}
		
		Destroy(this);
	}
}
