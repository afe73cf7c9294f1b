/*
 * Keeps one spawned instance per boat item and stores each boat's position, rotation and upgrade
 * state between sessions. PlaceBoat finds the boat's prefab reference, destroys any boat already
 * spawned for it, creates a fresh one and reapplies saved upgrades. SaveMaster calls OnSave, which
 * first refreshes the data from every spawned boat, and OnLoad, which rebuilds the saved table and
 * spawns boats that are not yet present. Awake must run before the static speedBonus is used,
 * because that property reads the instance field.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class BoatMaster : MonoBehaviour, ISavable {

    /// <summary>
    /// Inspector list pairing each boat item with its prefab; every lookup by item ID walks this
    /// array and uses the first match.
    /// </summary>
    public BoatPrefabReference[] boatPrefabReferences;

    public PrefabRefTable upgradeReferenceTable;

    public static BoatMaster instance;

    /// <summary>
    /// Raised by the speedBonus setter after the new value is stored, so listeners read the updated
    /// bonus.
    /// </summary>
    public static event System.Action speedBonusChangedEvent;

    private float _speedBonus;

    [HideInInspector]
    public bool positionSaveEnabled = true;

    /********************/
    //Saving

    [System.Serializable]
    private class BoatSaveData {
        public SimpleVector3 position;
        public SimpleQuaternion rotation;
        public List<UpgradableObject.ObjectUpgradeSaveData> upgrades;
    }

    /// <summary>
    /// Keyed by boat item ID; entries stay when a boat is not spawned, so they keep the last
    /// captured data.
    /// </summary>
    private Dictionary<int, BoatSaveData> boatSavedData = new Dictionary<int, BoatSaveData>();

    private readonly string savePrefix = "BoatSavedData";
    /******/

    public GameObject PlaceBoat(int itemID, Vector3 position, Quaternion rotation) {
        // Any failure, including First throwing when no reference matches itemID, is logged and
        // turns into a null return.
        try {
            //Remove the previous spawned version of the boat. This is needed for boats that have to get loaded from disk.
            BoatPrefabReference v = boatPrefabReferences.Where(n => n.boatItem.GetComponent<Item>().id == itemID).First();
            // Destroying the previous instance keeps at most one spawned boat per item, which
            // matters when OnLoad places a boat from disk.
            if (v.currentlySpawnedBoat != null) {
                Destroy(v.currentlySpawnedBoat);
                v.currentlySpawnedBoat = null;
            }

            //actual placement
            GameObject boatGO = Instantiate(v.boatPrefab, position, rotation) as GameObject;
            v.currentlySpawnedBoat = boatGO;

            //After the boat is placed, update the boat's upgrades.
            if (boatSavedData.ContainsKey(itemID)) {
                BoatSaveData bsd = boatSavedData[itemID];
                UpgradableObject obj = boatGO.GetComponentInChildren<UpgradableObject>();
                if (obj) {
                    obj.LoadSaveData(bsd.upgrades);
                }
            }

            return boatGO;
        } catch(System.Exception e) {
            Debug.LogError("Boat placement failed: " + name + e.ToString());
            return null;
        }
    }

    public GameObject PlaceBoat(Item boatItem, Vector3 position, Quaternion rotation) {
        int itemID = boatItem.GetComponent<Item>().id;
        return PlaceBoat(itemID, position, rotation);
    }

    public bool IsBoatPlaced(Item boatItem) {
        // True only when GetBoatGameObject finds a spawned boat that is also active in the
        // hierarchy.
        return GetBoatGameObject(boatItem) == null ? false : true;
    }

    public GameObject GetBoatGameObject(Item boatItem) {
        if (boatItem) {
            int itemID = boatItem.id;
            // The first reference with a matching ID decides the result; an inactive or destroyed
            // boat gives null even if a later entry has the same ID.
            foreach (var refs in boatPrefabReferences) {
                if (refs.boatItemID == itemID) {
                    if (refs.currentlySpawnedBoat != null && refs.currentlySpawnedBoat.activeInHierarchy) //make sure this boat isn't null before trying to transfer the inventories.
                        return refs.currentlySpawnedBoat;
                    else {
                        return null;
                    }
                }
            }
        }
        return null;
    }

    private void Awake() {
        // Registering with SaveMaster is what gets OnSave, OnLoad and OnDeleteSave called with a
        // save prefix.
        instance = this;
        SaveMaster.RegisterSavable(this);
    }

    /****************************************************/
    //Save Methods

    public void OnSave(string prefix) {
        prefix = prefix + savePrefix;
        // Capturing every spawned boat's transform and upgrades first makes the serialized table
        // match the current scene.
        UpdateAllBoatSaveData();
        SaveSerializer.Save(boatSavedData, prefix);
    }

    public void OnLoad(string prefix) {
        try {
            prefix = prefix + savePrefix;
            // The loaded table replaces the in-memory one entirely; a null result becomes an empty
            // table so later lookups never hit null.
            boatSavedData = SaveSerializer.Load<Dictionary<int, BoatSaveData>>(prefix);
            if (boatSavedData == null) {
                boatSavedData = new Dictionary<int, BoatSaveData>();
            }

            foreach (var item in boatSavedData) {
                int boatItemID = item.Key;
                BoatSaveData bsd = item.Value;

                if (bsd != null) {

                    if (bsd.position != SimpleVector3.zero) {
                        // A zero vector counts as no placement, so such entries keep their upgrade
                        // data but spawn nothing here.
                        if (bsd.position.ToVector3() != Vector3.zero) {
                            BoatPrefabReference boatPrefabReference = GetBoatPrefabReference(boatItemID);
                            // Boats already spawned are left alone, so OnLoad does not respawn a
                            // boat that is present; the saved virtual position is turned into
                            // world space first.
                            if (boatPrefabReference != null && boatPrefabReference.currentlySpawnedBoat == null) {
                                PlaceBoat(boatItemID, VirtualPosition.VirtualToWorld(bsd.position.ToVector3()), bsd.rotation.ToQuaternion());
                            }
                        }//if the position is set to zero then don't do anything 
                    }   //if the position is a zero instance, then tell me
                    else {
                        Debug.LogError("BoatMaster: bsd.position was null");
                    }
                }   //tell me if the boat's savedata was null
                else {
                    Debug.LogError("BoatMaster: BoatSaveData was null");
                }
            }
        } catch(System.Exception e) {
            // An exception stops processing of the remaining entries, while entries handled before
            // it keep their spawned boats.
            Debug.LogError("BoatMaster OnLoad failed: " + e.ToString());
        }
    }

    public void OnDeleteSave(string prefix) {
        prefix = prefix + savePrefix;
        // Removes the PlayerPrefs key built from the same prefix and suffix that OnSave passes to
        // SaveSerializer.
        PlayerPrefs.DeleteKey(prefix);
    }

    public void UpdateBoatSaveData(int boatItemID) {
        GameObject currentlySpawnedBoat = GetSpawnedBoatByID(boatItemID);
        // Without a spawned boat the existing entry is left unchanged, so its last captured state
        // survives.
        if (currentlySpawnedBoat == null) {
            return;
        }

        Transform trans = currentlySpawnedBoat.transform;
        if (!boatSavedData.ContainsKey(boatItemID)) {
            boatSavedData[boatItemID] = new BoatSaveData();
        }

        BoatSaveData bsd = boatSavedData[boatItemID];

        //position stuff
        Vector3 position = Vector3.zero;
        Quaternion rotation = Quaternion.identity;

        // With saving disabled, position and rotation keep their previous values; a newly created
        // entry leaves them unset.
        if (positionSaveEnabled) {
            // Stored as a virtual position so OnLoad can convert it back with
            // VirtualPosition.VirtualToWorld.
            position = trans.GetVirtualPosition();
            rotation = trans.rotation;
            bsd.position = new SimpleVector3(position);
            bsd.rotation = new SimpleQuaternion(rotation);
        }

        //upgrade data
        UpgradableObject upgradableObject = trans.GetComponentInChildren<UpgradableObject>();
        if (upgradableObject) {
            // The as cast yields null when GetSaveData returns another type, which clears this
            // boat's upgrades.
            bsd.upgrades = upgradableObject.GetSaveData() as List<UpgradableObject.ObjectUpgradeSaveData>;
        }
    }

    public GameObject GetSpawnedBoatByID(int boatID) {
        // Unlike GetBoatGameObject, this returns the spawned boat even when it is inactive.
        var v = boatPrefabReferences.Where(n => n.boatItemID == boatID).FirstOrDefault();
        if (v != null) {
            return v.currentlySpawnedBoat;
        }
        return null;
    }

    public bool IsItemStoredOnBoat(int itemID) {

        // Searches saved data, not live boats, so an item counts as stored only as of the last
        // UpdateBoatSaveData.
        foreach (var kvp in boatSavedData) {
            BoatSaveData boatSaveData = kvp.Value;

            // An entry whose upgrades were never set is null here and is skipped.
            if (boatSaveData.upgrades == null) {
                continue;
            }
            foreach (var upgrade in boatSaveData.upgrades) {
                if (upgrade.data != null) {
                    // Each upgrade wraps an ObjectUpgradeSaveData whose inner data is either a
                    // single ItemHolder entry or an array of container slots; both shapes are
                    // checked by item ID.
                    ObjectUpgrade.ObjectUpgradeSaveData upgradeSaveData = upgrade.data as ObjectUpgrade.ObjectUpgradeSaveData;
                    if (upgradeSaveData != null && upgradeSaveData.data != null) {
                        ItemHolder.ItemHolderSavedData ihs = upgradeSaveData.data as ItemHolder.ItemHolderSavedData;
                        if (ihs != null) {
                            if (ihs.itemID == itemID) {
                                return true;
                            } else {
                                break;  //We have only one item total per hotbar
                            }
                        }
                        ItemContainerSavable.ItemContainerItemSaveData[] inventory = upgradeSaveData.data as ItemContainerSavable.ItemContainerItemSaveData[];
                        if (inventory != null) {
                            foreach(var item in inventory) {
                                if(item.itemID == itemID) {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    private void UpdateAllBoatSaveData() {
        foreach (var reference in boatPrefabReferences) {
            // Each reference is refreshed by ID; those without a spawned boat keep their old
            // entry.
            UpdateBoatSaveData(reference.boatItemID);
        }
    }


    private BoatPrefabReference GetBoatPrefabReference(int boatItemID) {
        foreach (var reference in boatPrefabReferences) {
            if (reference.boatItemID == boatItemID) {
                return reference;
            }
        }
        // Missing references are printed and yield null, which OnLoad treats as nothing to spawn.
        print("returned null on boat prefab reference of item " + boatItemID);
        return null;
    }

    public static float speedBonus {
        get {
            // Reading before Awake has set instance throws, since the value lives on the instance.
            return instance._speedBonus;
        }
        set {
            // Sail adds this bonus to its force every physics step while raised.
            instance._speedBonus = value;
            if (speedBonusChangedEvent != null) {
                speedBonusChangedEvent();
            }
        }
    }
}


[System.Serializable]
public class BoatPrefabReference {
    public GameObject boatItem;
    public GameObject boatPrefab;
    [HideInInspector]
    public GameObject currentlySpawnedBoat;

    /// <summary>
    /// -1 marks the ID as not yet read; any negative value makes the getter read it again from the
    /// Item component.
    /// </summary>
    private int _boatItemID = -1;
    public int boatItemID {
        get {
            if (_boatItemID < 0) {
                // Requires boatItem to carry an Item component; the ID is cached after the first
                // non-negative read.
                _boatItemID = boatItem.GetComponent<Item>().id;
            }
            return _boatItemID;
        }
    }
}
