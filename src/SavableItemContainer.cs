/*
 * Persists a container's items. OnSave writes each item's id and its own save data under the
 * prefix plus SavePrefixTag. OnLoad clears and destroys the current items, rebuilds items from
 * prefabs looked up by id, and adds them one frame later. Auto-saving on container or stack-size
 * changes is unhooked at the start of loading and hooked again only after the delayed add, so
 * loading raises no saves. Awake registers the container with SaveMaster.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SavableItemContainer : ItemContainer, ISavable {
    public Transform initialItemsFolder;
    public string SavePrefixTag = "ItemContainer001";

    List<Item> _itemsToAdd = new List<Item>();

    public virtual void OnSave(string saveStringPrefix)
    {
        // Containers with the same prefix and SavePrefixTag write to the same save entry.
        string containerKey = saveStringPrefix + SavePrefixTag;

        SaveData containerData = new SaveData();
        int count = items.Count;
        int[] ids = new int[count];
        // ids and saveDatas are parallel arrays: index i of each describes the same item.
        SaveData[] saveDatas = new SaveData[count];

        for (int i = 0; i < count; i++)
        {
            ids[i] = items[i].id;
            saveDatas[i] = items[i].GetSaveData(null);
        }

        containerData.objectData["itemIDs"] = ids;
        containerData.objectData["data"] = saveDatas;

        SaveSerializer.Save(containerData, containerKey);
    }

    public virtual void OnLoad(string saveStringPrefix)
    {
        // If this object was already loaded into the scene, destroy any non initial items on container
        updateContainerEvent -= SaveOnUpdateContainer;
        changeStackSizeEvent -= SaveOnUpdateContainer;

        // Destroying the current items before rebuilding keeps a repeated load from doubling them.
        Item[] removed = RemoveAll();
        foreach (Item item in removed)
        {
            Destroy(item.gameObject);
        }
        
        PrefabRefTable PRT = SaveMaster.instance.itemReferenceTable;

        string containerKey = saveStringPrefix + SavePrefixTag;
        _itemsToAdd.Clear();

        // Load in the items used for this scene
        SaveData loadedData = SaveSerializer.Load<SaveData>(containerKey);
        // A missing entry, or one lacking either key, leaves the container empty; LateLoad still
        // runs and hooks saving back on.
        if (loadedData != null && loadedData.objectData.ContainsKey("itemIDs")
            && loadedData.objectData.ContainsKey("data"))
        {
            int[] loadedIDs = loadedData.objectData["itemIDs"] as int[];
            SaveData[] loadedSaves = loadedData.objectData["data"] as SaveData[];

            for (int i = 0; i < loadedIDs.Length; i++)
            {


                GameObject prefab = PRT.GetPrefab(loadedIDs[i]);

                // An id with no prefab in the reference table is skipped along with its save data;
                // i still advances, so ids and saves stay aligned.
                if (prefab)
                {
                    GameObject copyObj = Instantiate(prefab) as GameObject;
                    Item item = copyObj.GetComponent<Item>();
                    item.LoadSaveData(loadedSaves[i]);

                    _itemsToAdd.Add(item);
                }
            }
        }

        // Need to do this to allow parent savable item containers to do saving on their items first
        StartCoroutine(LateLoad(_itemsToAdd));
    }

    System.Collections.IEnumerator LateLoad(IEnumerable<Item> itemsToAdd)
    {
        // The one-frame wait lets parent savable containers deal with their items first.
        yield return null;


        foreach (Item item in itemsToAdd)
        {
            if (item == null)
            {
                print(this.name + " is about to add a null item!!!!");
            }
            else
            {
                ForceAddItem(item);
            }
        }

        // Hooking the save handlers only after the loaded items are added keeps each of those adds
        // from saving again.
        updateContainerEvent += SaveOnUpdateContainer;
        changeStackSizeEvent += SaveOnUpdateContainer;
    }

    public virtual void OnDeleteSave(string prefix)
    {
        string saveKey = prefix + SavePrefixTag;
        SaveSerializer.Delete(saveKey);
    }

    protected override void Awake()
    {
        base.Awake();
        SaveMaster.RegisterSavable(this);
    }

    protected void SaveOnUpdateContainer()
    {
        SaveMaster.Save(this);
    }
}
