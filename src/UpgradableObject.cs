using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Allows this transform to hold <c>ObjectUpgrade</c> components. Use the tags property to allow
/// certain <c>ObjectUpgrades</c> admissible surfaces to attach to.
/// </summary>
public class UpgradableObject : MonoBehaviour, ISaveData {

	/// <summary>
	/// Indicates the tags that allow <c>ObjectUpgrades</c> attach to something.
	/// </summary>
	public string[] tags;
    /// <summary>
    /// Set only while LoadSaveData runs; it silences sound and particles for untagged upgrades.
    /// Slot placements play no effects either way.
    /// </summary>
    public bool _mutePlacementEffects;
	/// <summary>
	/// Holds untagged upgrades only; tagged ones live in their slot's list.
	/// </summary>
	private List<ObjectUpgrade> upgrades = new List<ObjectUpgrade>();
	/// <summary>
	/// Filled in Awake; the methods below expect Awake to have run.
	/// </summary>
	private ObjectUpgradeSlot[] slots;

	/// <summary>
	/// Adds the upgrade to the specified tag.
	/// </summary>
	/// <param name="upgrade">The upgrade to add.</param>
	public bool AddUpgrade (ObjectUpgrade upgrade) {
		if (upgrade == null) {
			Debug.LogError("Tried to upgrade " + name + " + with a null upgrade", this);
			return false;
		}
		//check if upgrade has tag No Tag
		if (upgrade.slotTag.Length == 0) {
			// BeforeApplyUpgrade runs before the upgrade is listed or parented.
			upgrade.BeforeApplyUpgrade(this);
			upgrades.Add(upgrade);
			// Setting parent keeps the world pose, unlike the slot path, which snaps to the slot
			// origin.
			upgrade.transform.parent = transform;
            upgrade.gameObject.SetActive(true);
			upgrade.OnApplyUpgrade(this);
			CallUpgradeEvent();
            if (!_mutePlacementEffects) {
			    ObjectUpgradeMaster.PlayUpgradeSound(upgrade.transform.position);
    			ObjectUpgradeMaster.SpawnPlacementParticles(upgrade.transform.position);
            }
			return true;
		}
		//else look for a valid slot to place it in
		else {
			// Only the first slot with an equal tag is tried. If it is full, the add fails even
			// when a later slot with the same tag has room.
			ObjectUpgradeSlot slot = GetSlotForUpgrade(upgrade);
			if (slot != null) {
				upgrade.BeforeApplyUpgrade(this);
				if (slot.AddUpgrade(upgrade)) {
					upgrade.gameObject.SetActive(true);
					upgrade.OnApplyUpgrade(this);
					CallUpgradeEvent();
					return true;
				}
			}
		}
		print("returning false");
		return false;
	}

	/// <summary>
	/// Removes the upgrade.
	/// </summary>
	/// <param name="upgrade">The upgrade.</param>
	public ObjectUpgrade RemoveUpgrade (ObjectUpgrade upgrade) {
		if (upgrade == null) {
				return null;
		}
		//check if upgrade's slot is null
		if (upgrade.slotTag.Length == 0) {
			// Not unparented or deactivated here; OnRemoveUpgrade hides its children and the
			// caller decides about the object.
			upgrades.Remove(upgrade);
			upgrade.OnRemoveUpgrade(this);
			CallUpgradeEvent();
			// The removal sound is not muted by _mutePlacementEffects.
			ObjectUpgradeMaster.PlayRemoveUpgradeSound(upgrade.transform.position);
			return upgrade;
		}
		//look for slot with tag
		else {
			ObjectUpgradeSlot slot = GetSlotForUpgrade(upgrade);
			if (slot) {
				// Returns the slot's result, which is null if the upgrade was not on that slot.
				ObjectUpgrade removedUpgrade = slot.RemoveUpgrade(upgrade);
				upgrade.OnRemoveUpgrade(this);
				CallUpgradeEvent();
				ObjectUpgradeMaster.PlayRemoveUpgradeSound(upgrade.transform.position);
				return removedUpgrade;
			}
		}
		return null;
	}

    /// <summary>
    /// Removes all current upgrades.
    /// </summary>
    /// <returns>The all upgrades.</returns>
    public ObjectUpgrade[] RemoveAllUpgrades() {
        // Copies are iterated because RemoveUpgrade edits these lists; iterating the lists
        // directly would throw.
        ObjectUpgrade[] upgradeRefs = this.upgrades.ToArray();
        List<ObjectUpgrade> removedUpgrades = new List<ObjectUpgrade>();
        removedUpgrades.AddRange(upgradeRefs);
        foreach (ObjectUpgrade upgrade in upgradeRefs) {
            RemoveUpgrade(upgrade);
        }
        // Slot upgrades are removed after untagged ones; both end up in the returned array.
        foreach (ObjectUpgradeSlot slot in slots) {
            var upgradesArray = slot.upgrades.ToArray();
            foreach (ObjectUpgrade upgrade in upgradesArray) {
                removedUpgrades.Add(upgrade);
                RemoveUpgrade(upgrade);
            }
        }
        return removedUpgrades.ToArray();
    }

    /// <summary>
    /// Checks whether this upgradable object can add a specified upgrade.
    /// </summary>
    /// <returns><c>true</c>, if add upgrade was caned, <c>false</c> otherwise.</returns>
    /// <param name="upgrade">Upgrade.</param>
    public bool CanAddUpgrade(ObjectUpgrade upgrade) {
        // Accepts anything; AddUpgrade does its own checks and may still fail.
        return true;
    }

	/// <summary>
	/// Generates save data for all upgrades on this object
	/// </summary>
	/// <returns>The save data.</returns>
	public object GetSaveData () {
		List<ObjectUpgrade> totalUpgrades = new List<ObjectUpgrade>();
		totalUpgrades.AddRange(upgrades);
		// Untagged upgrades come first, then slots in order, each in insertion order. Loading
		// re-adds them in this order.
		totalUpgrades.AddRange(slots.SelectMany(n => n.upgrades));
        List<ObjectUpgradeSaveData> upgradesSaveData = new List<ObjectUpgradeSaveData>();
		foreach (ObjectUpgrade upgrade in totalUpgrades) {
            try {
                ObjectUpgradeSaveData upgradeSaveData = new ObjectUpgradeSaveData();
                upgradeSaveData.position = new SimpleVector3(upgrade.transform.localPosition);
                upgradeSaveData.rotation = new SimpleQuaternion(upgrade.transform.localRotation);
                upgradeSaveData.upgradeID = upgrade.upgradeID;
                // upgrade.GetSaveData returns its own record, so pose and ID are stored twice:
                // here for prefab lookup, inside for the upgrade's local restore.
                upgradeSaveData.data = upgrade.GetSaveData();
                upgradesSaveData.Add(upgradeSaveData);
            }
            catch (System.Exception e) {
                // A failing upgrade is logged and left out; the rest still save.
                Debug.LogError("Error while getting object upgrades on " + name + ": " + e.Message, this);
            }
		}
		return upgradesSaveData;
	}

	/// <summary>
	/// Loads from save data generated by <c>GetSaveData()</c>.
	/// </summary>
	/// <param name="data">Data generated by <c>GetSaveData</c></param>
	public void LoadSaveData (object data) {
        try {
            // Restored upgrades are placed without sound or particles; finally always clears this
            // flag.
            _mutePlacementEffects = true;
            // Data other than this list type loads nothing.
            List<ObjectUpgradeSaveData> upgradeDataList = (data as List<ObjectUpgradeSaveData>);
            if (upgradeDataList != null) {
                foreach (ObjectUpgradeSaveData udata in upgradeDataList) {
                    try {
                        // IDs with no prefab, and prefabs without ObjectUpgrade, are skipped
                        // without a log.
                        GameObject upgradePrefab = ObjectUpgradeMaster.GetPrefabByID(udata.upgradeID);
                        if (upgradePrefab) {
                            GameObject upgradeGO = (GameObject) Instantiate(upgradePrefab);
                            ObjectUpgrade upgrade = upgradeGO.GetComponent<ObjectUpgrade>();
                            if (upgrade) {
                                // Sets the world pose from the saved local values. The slot snap
                                // replaces it for slot upgrades, and upgrade.LoadSaveData sets the
                                // final local pose.
                                upgrade.transform.position = udata.position.ToVector3();
                                upgrade.transform.rotation = udata.rotation.ToQuaternion();
                                AddUpgrade(upgrade);
                                // Must follow AddUpgrade, because the saved pose is local to the
                                // new parent.
                                upgrade.LoadSaveData(udata.data);
                            }
                        }
                    }
                    catch (System.Exception e) {
                        // One bad entry is logged and the remaining entries still load.
                        Debug.LogError("Error while laoding object upgrades on " + name + ": " + e.Message, this);
                    }
                }
            }
        }
        catch (System.Exception e) {
            Debug.LogError("Error loading data from " + name + ": " + e.ToString());
        }
        finally {
            _mutePlacementEffects = false;
        }
	}

    /// <summary>
    /// Saves additional save information about an upgrade.
    /// An additional information can be stored by assigning an appropriate component to the
    /// <c>additionalSaveDataGO</c> of an <c> ObjectUpgrade</c>.
    /// </summary>
    [System.Serializable]
    public class ObjectUpgradeSaveData {

		/// <summary>
		/// The ID of the upgrade - this should theoretically only change if a prefab is deleted
		/// (this changes its array order)
		/// </summary>
		public int upgradeID;
		
		/// <summary>
		/// The position. Not frequently used.
		/// </summary>
		public SimpleVector3 position;
		
		/// <summary>
		/// The rotation. Not frequently used.
		/// </summary>
		public SimpleQuaternion rotation;
		
		/// <summary>
		/// Additional save data as specified by the `ObjectUpgrade` prefab
		/// </summary>
		public object data;
	}

    #region Event

    /// <summary>
    /// Occurs when upgrade change event.
    /// </summary>
    public event System.Action upgradeChangeEvent;

    #endregion Event

    /// <summary>
    /// Gets the <c>ObjectUpgradeSlot</c> that a particular <c>ObjectUpgrade</c> should be added to.
    /// Returns <c>null</c> if the object has no <c>ObjectUpgradeSlot</c> that allows for the upgrade.
    /// </summary>
    /// <returns>The slot for upgrade.</returns>
    /// <param name="upgrade">Upgrade.</param>
    private ObjectUpgradeSlot GetSlotForUpgrade(ObjectUpgrade upgrade) {
		foreach (ObjectUpgradeSlot slot in slots) {
			// Exact, case-sensitive match; slot capacity is not checked here.
			if (slot.slotTag == upgrade.slotTag) {
				return slot;
			}
		}
		return null;
	}

    /// <summary>
    /// Calls the upgrade change event.
    /// </summary>
    private void CallUpgradeEvent () {
		if (upgradeChangeEvent != null) {
			upgradeChangeEvent();
		}
	}

    /// <summary>
    /// Awake this instance.
    /// </summary>
    protected virtual void Awake() {
        // Inactive child slots are not found, and slots added after Awake are never seen.
        this.slots = GetComponentsInChildren<ObjectUpgradeSlot>();
    }

    /// <summary>
    /// Raises upgradeChangeEvent the same way CallUpgradeEvent does, for changes made outside add
    /// and remove.
    /// </summary>
    public void NotifyOfUpgradeChange() {
		if (upgradeChangeEvent != null) {
			upgradeChangeEvent();
		}
	}
}
