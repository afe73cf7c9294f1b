/*
 * Adds each configured item count to the inventory and can show a received message for each entry.
 */
using UnityEngine;

public class GivePlayerItemsAction : MonoBehaviour, IAction
{
	public ItemCount[] items;
	public bool showInfoText = true;

	public void DoAction(object o)
	{

		foreach (var item in items)
		{
			Inventory.instance.AddItem(item);
			if (showInfoText)
			{
				// The title is read from the Item component on the entry's prefab.
				GUIMaster.ShowInfoText(item.itemPrefab.GetComponent<Item>().title + " received");
			}
		}
	}
}
