/*
 * Moves one save slot's item records from flat PlayerPrefs keys into two serialized containers,
 * then marks the slot as version 2. ConvertIfNeeded gathers items from five inactive-style lists
 * into one list and from the active list into another, using GenerateItemDataList. It writes each
 * list through AddItemsToContainer under the slot-prefixed InactiveItems and ActiveItems keys,
 * then records the version and flushes PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ConvertToSaveVersion2 : MonoBehaviour
{
    /// <summary>
    /// Converts saves from version 1 to version 2 if it is needed.
    /// </summary>
    /// <param name="saveFileID"></param>
    public void ConvertIfNeeded(int saveFileID)
    {
        // A missing version key reads as 0, so a slot that was never marked is converted, and a
        // slot already at 2 is left alone.
        if (!isConversionNeeded(saveFileID))
            return;

        // All five lists merge in this order into one list and so share one container.
        List<ItemData> inactiveItemDatas = GenerateItemDataList(saveFileID, new string[] {
            "InactiveItems", "ClickableItems", "EquipableItems", "InventoryCraftingItems", "BoatItems" });

        List<ItemData> activeItemDatas = GenerateItemDataList(saveFileID, new string[] {
            "ActiveItems" });

        string saveFileIDString = saveFileID.ToString();
        string inactiveItemKey = saveFileIDString + "InactiveItems";
        string activeItemKey = saveFileIDString + "ActiveItems";

        // These write the new container format under the InactiveItems and ActiveItems keys; this
        // code removes none of the old per-item keys.
        AddItemsToContainer(inactiveItemKey, inactiveItemDatas);
        AddItemsToContainer(activeItemKey, activeItemDatas);

        // The version is stamped only after both containers are written, so a run that stops
        // earlier leaves the slot still flagged for conversion.
        SetSaveVersion(2, saveFileID);
        PlayerPrefs.Save();
    }

    public int GetSaveVersion(int saveFileID)
    {
        return PlayerPrefs.GetInt(saveFileID.ToString() + "SaveVersion");
    }

    public void SetSaveVersion(int newSaveVersion, int saveFileID)
    {
        PlayerPrefs.SetInt(saveFileID.ToString() + "SaveVersion", newSaveVersion);
    }

    public bool isConversionNeeded(int saveFileID)
    {
        if (GetSaveVersion(saveFileID) == 2)
            return false;
        return true;
    }

    private List<ItemData> GenerateItemDataList(int saveFileID, IEnumerable<string> prefixTags)
    {
        string saveFileIDString = saveFileID.ToString();

        List<ItemData> itemDatas = new List<ItemData>();

        foreach (string prefixTag in prefixTags)
        {
            string key = saveFileIDString + prefixTag;

            // Old keys are slot ID + list tag + index + field; for example, slot 3, list
            // BoatItems, index 0 gives the ID key 3BoatItems0ID.
            if (PlayerPrefs.HasKey(key + "Count"))
            {
                int count = PlayerPrefs.GetInt(key + "Count");

                for (int i = 0; i < count; i++)
                {
                    string idKey = key + i + "ID";

                    // An index with no ID key is skipped rather than producing an empty item, and
                    // a missing StackSize reads as 0.
                    if (PlayerPrefs.HasKey(idKey))
                    {
                        int id = PlayerPrefs.GetInt(idKey);
                        int stackSize = PlayerPrefs.GetInt(key + i + "StackSize");
                        itemDatas.Add(new ItemData(id, stackSize));
                    }
                }
            }
        }
        return itemDatas;
    }

    private void AddItemsToContainer(string key, List<ItemData> itemDatas)
    {
        int count = itemDatas.Count;
        int[] itemIDs = new int[count];
        // The two arrays are parallel: itemIDs[i] and data[i] describe the same item, and an empty
        // list gives two empty arrays.
        SaveData[] saveData = new SaveData[count];

        for (int i = 0; i < count; i++)
        {
            ItemData itemData = itemDatas[i];

            itemIDs[i] = itemData.itemID;

            SaveData itemSaveData = new SaveData();
            itemSaveData.intData["stackSize"] = itemData.stackSize;
            saveData[i] = itemSaveData;
        }

        SaveData containerSaveData = new SaveData();
        containerSaveData.objectData["itemIDs"] = itemIDs;
        containerSaveData.objectData["data"] = saveData;

        SaveSerializer.Save(containerSaveData, key);
    }

    private struct ItemData
    {
        public int itemID;
        public int stackSize;

        public ItemData(int itemID, int stackSize)
        {
            this.itemID = itemID;
            this.stackSize = stackSize;
        }
    }
}
