using UnityEngine;

/// <summary>
/// Allows an object upgrade to be removed with the specified <c>WorldInteractableButtonHold</c>.
/// Attach this to the transform that the player should interact with to remove the upgrade
/// Also, specify the item that should be returned to the player (generally the item that was used to place the upgrade)
/// </summary>
[RequireComponent(typeof(ButtonHoldWorldInteractable))]
public class RemovableUpgrade : MonoBehaviour {

	/// <summary>
	/// A prefab of an item. Gets placed back in inventory if an `ObjectUpgrade` is removed
	/// </summary>
	public GameObject itemPrefab;
	/// <summary>
	/// The `ObjectUpgrade` this component is capable of removing.
	/// </summary>
	public ObjectUpgrade upgrade;
	/// <summary>
	/// A set of behaviors to perform before removing this upgrade. This set of actions can be used
	/// to make sure, for instance, that a boat with this mast is not currently sailing.
	/// </summary>
	public GameObject beforeRemoveActions;
	private ButtonHoldWorldInteractable _wiButtonHold;

	// Use this for initialization
	void Start () {
		if (upgrade == null) {
			// Falls back to an ObjectUpgrade on this same object.
			upgrade = GetComponent<ObjectUpgrade>();
		}
		_wiButtonHold = GetComponent<ButtonHoldWorldInteractable>();
		// Completing the hold removes the upgrade; starting the hold only shows progress.
		_wiButtonHold.ProgressCompleteEvent += OnLongholdSuccess;
		_wiButtonHold.progressStartEvent += OnPickupInteraction;
	}

	/// <summary>
	/// Hooked to the 'progressStart' event of the <c>ButtonHold</c> component
	/// </summary>
	public void OnPickupInteraction () {
		CircleProgressBar.instance.InitializeProgressBar(_wiButtonHold);
	}

	/// <summary>
	/// Event hooked to ProgressBar completion event.
	/// </summary>
	public void OnLongholdSuccess () {

        //fire actions
        if (beforeRemoveActions != null) {
            IAction[] actions = beforeRemoveActions.GetInterfaces<IAction>();
            foreach (IAction a in actions) {
                // Actions receive null, unlike slot actions, which receive the upgrade.
                a.DoAction(null);
            }
        }

		//delegate behavior.
		//this is in a separate call from the event hook to allow the player
		//to move the transform in the actions
		PerformPickup();
	}

	/// <summary>
	/// Remove the upgrade immediately
	/// </summary>
	public void PerformPickup () {
		// The nearest UpgradableObject above this transform owns the upgrade.
		UpgradableObject upg = transform.GetComponentInAncestors<UpgradableObject>();
		if (upg && upgrade) {
			// RemoveUpgrade runs OnRemoveUpgrade, which fires removal hooks and refunds the item,
			// before the object is destroyed.
			upg.RemoveUpgrade(upgrade);
			Destroy(upgrade.gameObject);
		}
	}
}
