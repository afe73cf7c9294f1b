using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Creates a set of individual slots for object upgrades that have a specified tag. No tag indicates the upgrade
/// will be applied directly to the parent <c>UpgradableObject</c> object. 
/// Multiple slots may exist on a single object.
/// </summary>
public class ObjectUpgradeSlot : MonoBehaviour {

	/// <summary>
	/// Specifies the <c>slotTag</c> of the <c>ObjectUpgrades</c> that are allowed to attach
	/// to this slot.
	/// </summary>
	public string slotTag;

	/// <summary>
	/// Specifies how many <c>UpgradeAttachments</c> may be attached to this slot. 
	/// </summary>
	public UpgradeSlotCount upgradeSlotCount;

    /// <summary>
    /// Specifies behaviors that the <c>ObjectUpgrade</c> uses to attach to another object.
    /// </summary>
    public Transform addUpgradeActionsTransform;

    public Transform removeUpgradeActionsTransform;

	/// <summary>
	/// Kept in insertion order; the parameterless RemoveUpgrade takes the oldest.
	/// </summary>
	private List<ObjectUpgrade> _upgrades = new List<ObjectUpgrade>();

    /// <summary>
    /// Gets the current upgrades on this slot.
    /// </summary>
    /// <value>The upgrades.</value>
    public List<ObjectUpgrade> upgrades {
		get {
			return _upgrades;
		}
	}

    /// <summary>
    /// Checks whether this slot can add an upgrade (i.e. slot upgradeCount code).
    /// Useful for determining an upgradable object's ability to add upgrades.
    /// </summary>
    /// <returns><c>true</c>, if this slot accepts upgrades , <c>false</c> otherwise.</returns>
    public bool CanAddUpgrade() {
        // Only One caps the slot; any other count value accepts without limit.
        if (_upgrades.Count > 0 && upgradeSlotCount == UpgradeSlotCount.One) {
            return false;
        }
        return true;
    }

	/// <summary>
	/// Adds an upgrade to the first available slot.
	/// </summary>
	/// <returns><c>true</c>, if an upgrade was successfully added, <c>false</c> otherwise</returns>
	/// <param name="upgrade">The <c>ObjectUpgrade</c> to add.</param>
	public bool AddUpgrade(ObjectUpgrade upgrade) {
		if (!CanAddUpgrade()) {
			return false;
		}
		_upgrades.Add(upgrade);
		// Parented and snapped to the slot origin. Loading sets the saved local transform after
		// this.
		upgrade.transform.parent = transform;
		upgrade.transform.localPosition = Vector3.zero;
		upgrade.transform.localRotation = Quaternion.identity;
		if (addUpgradeActionsTransform != null) {
			// Each action receives the upgrade being added.
			IAction[] actions = addUpgradeActionsTransform.gameObject.GetInterfaces<IAction>();
			foreach (IAction action in actions) {
				action.DoAction(upgrade);
			}
		}
		return true;
	}

	/// <summary>
	/// Removes the upgrade.
	/// </summary>
	/// <returns>The removed upgrade, or <c>null</c> if it was not on this slot.</returns>
	/// <param name="upgrade">Upgrade.</param>
	public ObjectUpgrade RemoveUpgrade (ObjectUpgrade upgrade) {
		// Remove actions run only if the upgrade was actually on this slot.
		if (_upgrades.Remove(upgrade)) {
			if (removeUpgradeActionsTransform != null) {
				IAction[] actions = removeUpgradeActionsTransform.gameObject.GetInterfaces<IAction>();
				foreach (IAction action in actions) {
					action.DoAction(upgrade);
				}
			}
			return upgrade;
		}
		return null;
	}
	
	public ObjectUpgrade RemoveUpgrade () {
		if (_upgrades.Count > 0) {
			// Removes the first added upgrade; returns null on an empty slot.
			return RemoveUpgrade(_upgrades[0]);
		}
		return null;
	}
}
