/*
 * On Start, adds this object's Item to the assigned ItemContainer, or to one on the parent when
 * none is assigned.
 */
using UnityEngine;

public class AddToItemContainer : MonoBehaviour {
	public ItemContainer target;

	void Start () {
		if(!target && transform.parent){
			target = transform.parent.GetComponent<ItemContainer>();
		}

		if(target){
			Item item = GetComponent<Item>();
			if(item){
				target.AddItem(item);
			}
		} 
	}
}
