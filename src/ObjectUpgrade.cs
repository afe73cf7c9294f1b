using UnityEngine;

/// <summary>
/// Represents an upgrade that can be attached to an object using an <c>UpgradableObject</c> component.
/// Also can be used for non-random conditional prefab spawning
/// </summary>
public class ObjectUpgrade : Conditional, IIntID, ISaveData {

    /// <summary>
    /// Gets the identifier.
    /// </summary>
    /// <value>The identifier.</value>
    public int intID
    {
        get
        {
            // This ID is saved and passed to ObjectUpgradeMaster.GetPrefabByID on load. Changing
            // it leaves existing save entries without a matching prefab.
            return upgradeID;
        }
    }

	/// <summary>
	/// Unique numerical identifier for transient save use. Only change/delete if you want to delete or change all
	/// save data for this upgrade.
	/// </summary>
	public int upgradeID;

    /// <summary>
    /// The slot tag used by the <c>UpgradableObject</c> when applying shared behaviors with multiple upgrade types.
    /// </summary>
    public string slotTag;

	public GameObject associatedItemPrefab;

    /// <summary>
    /// Additional (GameObject) behaviors to perform when applying upgrade
    /// </summary>
    public Transform preUpgradeActionsTransform;

    /// <summary>
    /// The additional save data go.
    /// </summary>
    public GameObject additionalSaveDataGO;

    /// <summary>
    /// The before remove actions.
    /// </summary>
    public GameObject beforeRemoveActions;

	/// <summary>
	/// Raised first in OnRemoveUpgrade, before remove actions and the item refund.
	/// </summary>
	public event System.Action beforeUpgradeRemovedEvent;

	/// <summary>
	/// Called when the upgrade is added to an object. Called after the internal upgrade count as array are updated.
	/// </summary>
	/// <param name="upgradable">The upgradable this upgrade was added to.</param>
    public virtual void BeforeApplyUpgrade(UpgradableObject upgradable) {
    }

	/// <summary>
	/// Called after an upgrade is added to an object.
	/// </summary>
	/// <param name="upgradable">The upgradable this upgrade is attached to.</param>
	public virtual void OnApplyUpgrade (UpgradableObject upgradable) {
        // Activates only direct children; grandchildren keep their own active state.
        foreach (Transform t in transform) {
            t.gameObject.SetActive(true);
        }
	}

	/// <summary>
	/// Called after an upgrade is removed. Called after the internal upgrade count lists are updated
	/// </summary>
	/// <param name="upgradable">The upgradable this upgrade was removed from.</param>
	public virtual void OnRemoveUpgrade (UpgradableObject upgradable) {
        // Order is event, remove actions, item refund, then children hidden. Overrides that skip
        // base lose all four.
        if (beforeUpgradeRemovedEvent != null) {
            beforeUpgradeRemovedEvent();
        }
        if (beforeRemoveActions != null) {
            beforeRemoveActions.RunActions();
        }
        if (associatedItemPrefab != null) {
            // The refund is a fresh instance of the prefab; a prefab without Item adds nothing to
            // the inventory.
            GameObject itemGO = (GameObject) Instantiate(associatedItemPrefab);
            Item upgradeItem = itemGO.GetComponent<Item>();
            if (upgradeItem) {
                Inventory.instance.AddItem(upgradeItem);
            }
        }
        foreach (Transform t in transform) {
            t.gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Called by <c>ObjectUpgradeMaster</c> and <c>ObjectUpgradeSlot</c> to determine if this upgrade can be
	/// placed.
	/// </summary>
	/// <returns><c>true</c>, if this upgrade can be applied, <c>false</c> otherwise.</returns>
	/// <param name="upgradable">The <c>UpgradableObject</c> this upgrade is attempting to attach to</param>
	public virtual bool CanApplyUpgrade (UpgradableObject upgradable) {
		// The default accepts any UpgradableObject; overrides narrow it.
		return true;
	}
	
	/// <summary>
	/// Generates save data for this <c>ObjectUpgrade</c> instance. Should be loaded with
	/// <c>UpgradableObject.LoadSaveData()</c>.
	/// </summary>
	/// <returns>The save data.</returns>
	public virtual object GetSaveData () {
		ObjectUpgradeSaveData saveData = new ObjectUpgradeSaveData();
		saveData.position = new SimpleVector3(transform.localPosition);
		saveData.rotation = new SimpleQuaternion(transform.localRotation);
		// A failure in the extra data is logged and leaves data null; transform and ID are still
		// returned.
		saveData.upgradeID = upgradeID;
		if (additionalSaveDataGO != null) {
			ISaveData dataObj = additionalSaveDataGO.GetInterface<ISaveData>();
			if (dataObj != null) {
				try {
					saveData.data = dataObj.GetSaveData();
				}
				catch (System.Exception e) {
					Debug.LogError("Error while getting additional save data for " + name + ": " + e.Message);
				}
			}
		}
		return saveData;
	}

	/// <summary>
	/// Loads from save data generated by <c>GetSaveData()</c>. Should be loaded on a prefab
	/// which has the same name and <c>upgradeID</c> as the prefab used to generate the save data.
	/// </summary>
	public virtual void LoadSaveData (object data) {
		// Data of any other type is ignored without a log.
		ObjectUpgradeSaveData upgradeData = data as ObjectUpgradeSaveData;
		if (upgradeData != null) {
			// These are local values, so this must run after the upgrade is parented to its slot
			// or object.
			transform.localPosition = upgradeData.position.ToVector3();
			transform.localRotation = upgradeData.rotation.ToQuaternion();
			if (additionalSaveDataGO != null) {
				ISaveData dataObj = additionalSaveDataGO.GetInterface<ISaveData>();
				if (dataObj != null) {
					try {
						// Receives null if the extra data failed at save time.
						dataObj.LoadSaveData(upgradeData.data);
					}
					catch (System.Exception e) {
						Debug.LogError("Error while loading additional save data for " + name + ": " + e.Message);
					}
				}
			}
		}
	}

    /// <summary>
    /// Save data to store extra data for object upgrades
    /// </summary>
    [System.Serializable]
    public class ObjectUpgradeSaveData
    {
        /// <summary>
        /// The numerical ID for faster transient save use. Not created at editor time/prefab build time so this can be changed with
        /// some caution at any point
        /// </summary>
        public int upgradeID;

        /// <summary>
        /// The local position of the upgrade
        /// </summary>
        public SimpleVector3 position;

        /// <summary>
        /// The local orientation of the upgrade
        /// </summary>
        public SimpleQuaternion rotation;

        /// <summary>
        /// Additional data for the upgrade - can be any serializable object but must be typed object
        /// </summary>
        public object data;
    }
}
