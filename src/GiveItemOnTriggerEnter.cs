/*
 * When a trigger entry passes the inherited condition checks, spawns the item prefab, sets its
 * count, gives it to the inventory and shows pickup feedback.
 */
using UnityEngine;

public class GiveItemOnTriggerEnter : Conditional {
	public GameObject itemPrefab;
	public string successMessage;
	public bool destroyColliderOnEnter;

	[Range(0,1)]
	public float chance = 0.1f;
	public string requiredTag = "Player";

	public int count = 1;

	public void OnTriggerEnter(Collider other){
		if(CheckConditions(other)){
			GameObject itemObject = (GameObject)Instantiate(itemPrefab);
			Item item = itemObject.GetComponent<Item>();
			if(item){
				if(item.isStackable){
					item.stackSize = count;
				}
				
				Inventory.instance.AddItem(item);

				if(successMessage.Length>0){
					GUIMaster.ShowInfoText(successMessage);
				}
				SoundMaster.PlayPickupSound();
				if(destroyColliderOnEnter){
					// Removing the collider stops later entries from giving more items.
					Destroy(GetComponent<Collider>());
				}
			} else {
				// A spawned prefab that has no Item is not kept.
				Destroy(itemObject);
			}
		}
	}

	protected override bool CheckInternalConditions(object o){
		// The random roll comes before the tag check, so with a chance of 0.1 only about one entry
		// in ten even gets tag-checked; a chance of 0 never passes.
		if(Random.value < chance){
			Collider collider=o as Collider;
			if(collider && collider.CompareTag(requiredTag)){
				return true;
			}
		}
		return false;
	}
}
