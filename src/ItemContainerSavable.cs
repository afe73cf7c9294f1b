/*
 * Saves a container's items as an array of item ID, stack size and each item's own save data.
 * Loading empties the container and rebuilds items from prefabs looked up by ID. It skips IDs with
 * no prefab, destroys spawned objects that lack an Item, and applies per-item data only when that
 * data is a SaveData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ItemContainerSavable : ItemContainer, ISaveData
{
	[Serializable]
	public class ItemContainerItemSaveData
	{
        public int itemID;
		public int stackSize;
		public object data;
	}
	
	public object GetSaveData()
	{
		List<ItemContainerItemSaveData> icItems = new List<ItemContainerItemSaveData>();
		
		foreach (Item item in items)
		{
			ItemContainerItemSaveData icItem = new ItemContainerItemSaveData();
            icItem.itemID = item.id;
			icItem.stackSize = item.stackSize;
			SaveData savedata = new SaveData();

            print("Saving data for item " + item.title);
            icItem.data = item.GetSaveData(savedata);
			
			icItems.Add(icItem);
		}
		
		// Returned as an array, the type LoadSaveData expects back.
		return icItems.ToArray();
	}
	
	public void LoadSaveData(object data)
	{
		try
		{
			DestroyAll();
            
            // Data of any other type leaves the container empty, since DestroyAll has already run.
            var icItems = data as ItemContainerItemSaveData[];
			if (icItems != null)
			{
				foreach (ItemContainerItemSaveData icItem in icItems)
				{
					//Instantiate and load
                    GameObject prefab = SaveMaster.instance.itemReferenceTable.GetPrefab(icItem.itemID);

					if (prefab)
					{
						GameObject itemObject = (GameObject)Instantiate(prefab);
						Item item = itemObject.GetComponent<Item>();
						if (item)
						{
							if (icItem.data != null)
                            {
                                var savedata = icItem.data as SaveData;
                                if (savedata != null)
                                {
                                    print("loading save data for item " + item.title);
                                    item.LoadSaveData(savedata);
                                }
                            }
                            else
                            {
                                print("savedata for item " + item.title + " was null");
                            }

							// Stack size is set after LoadSaveData, so the saved count wins over
							// anything the item data restores.
							item.stackSize = icItem.stackSize;
                            AddItem(item);
						}
						else
						{
							//Get rid of the new item we just instantiated
							Destroy(itemObject);
						}
					}
				}
			}
		}
		catch
		{
			// An exception stops loading and keeps any items already added.
			Debug.LogError("Failed to load ItemContainerSavable " + name, this);
		}
	}
}
