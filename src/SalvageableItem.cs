/*
 * Salvaging turns this object's lootable contents into a generated loot array, adds it to the
 * inventory and shows a message.
 */
#pragma warning disable 0649

using UnityEngine;

[RequireComponent(typeof(Lootable))]
public class SalvageableItem : MonoBehaviour {
	
	public SalvageableItem()
	{
	}
    public void Salvage()
    {
        var lootable = GetComponent<Lootable>();
        var lootItems = lootable.GenerateLootArray();
		Inventory.instance.AddItems(lootItems);
		
		GUIMaster.ShowInfoText("You manage to salvage some materials");
	}
	
}
