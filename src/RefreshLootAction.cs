/*
 * Empties a lootable's container, destroying the items, and rolls new loot into it. Both transfer
 * containers are detached while this happens and restored afterwards.
 */
using UnityEngine;

public class RefreshLootAction : MonoBehaviour, IAction {
    public Lootable lootable;

    void Awake()
	{
	}
	public void DoAction (object o) {
		if( lootable == null || lootable.itemContainer == null ) 
		{
			return;
		}

		ItemContainer currentContainer = lootable.itemContainer;
		// Both transfer references are cleared here and put back after GenerateLoot, so the
		// clearing and the regeneration run with neither one set.
		var savedTransferContainer = currentContainer.transferContainer;
		currentContainer.transferContainer = null;
		var savedTempTransferContainer = currentContainer.tempTransferContainer;
		currentContainer.tempTransferContainer = null;

		Item[] containerItems = currentContainer.RemoveAll();
		// Removed items are destroyed, not returned anywhere.
		foreach( Item i in containerItems )
		{
			Destroy( i.gameObject );
		}

		lootable.GenerateLoot();


        currentContainer.transferContainer = savedTransferContainer;
		currentContainer.tempTransferContainer = savedTempTransferContainer;

	}

}
