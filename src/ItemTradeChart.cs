/*
 * Maps item ids to trade entries listing what an item can be traded for. Start builds the
 * dictionary from initialEntries, so lookups before Start find nothing. Each lookup, by prefab,
 * instance or id, returns a copy of the entry's array, or null when there is no entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemTradeChart : MonoBehaviour {

    public ItemTradeChartEntry[] initialEntries;

    public Dictionary<int, ItemTradeChartEntry> entries = new Dictionary<int, ItemTradeChartEntry>();

    public ItemCount[] GetTradeForItem (GameObject itemPrefab) {
        int itemID;

        if(Item.GetIDFromPrefab (itemPrefab, out itemID)) {
            return GetTradeForItem (itemID);
        }

        return null;
    }

    public ItemCount[] GetTradeForItem (Item item) {
        if(item != null)
            return GetTradeForItem (item.id);

        return null;
    }

    public ItemCount[] GetTradeForItem (int id) {
        ItemTradeChartEntry itemTradeEntry;

        if(entries.TryGetValue (id, out itemTradeEntry)) {
            // Array.Clone makes a shallow copy: callers can resize or reorder their array freely,
            // but its elements are shared with the chart.
            return itemTradeEntry.tradeItemPrefabs.Clone () as ItemCount[];
        }

        return null;
    }

    public bool HasEntry (Item item) {
        if(item != null)
            return entries.ContainsKey (item.id);

        return false;
    }

    void Start () {
        foreach(ItemTradeChartEntry entry in initialEntries) {
            int itemID;

            // Entries whose prefab has no Item are skipped; for a duplicate id, the later entry
            // wins.
            if(Item.GetIDFromPrefab (entry.itemPrefab, out itemID)) {
                entries[itemID] = entry;
            }
        }
    }


}

[System.Serializable]
public class ItemTradeChartEntry {
    public GameObject itemPrefab;
    public ItemCount[] tradeItemPrefabs;
}
