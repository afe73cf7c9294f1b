/*
 * Uses the item to place a prefab. OnApply spawns it; when it has a PlacableObject, placement
 * starts, the mouse locks and the code waits for donePlacingEvent. OnPlacement then removes one
 * item and keeps the instance under VirtualPosition on success, or destroys it on failure.
 */
using UnityEngine;

public class PlaceOnClick : ItemClickEffect
{
    public GameObject prefab;

    protected GameObject prefabInstance;
    protected bool _placing;

    protected override bool CheckInternalConditions(object o)
    {
        // _placing rejects another use while a placement is still pending.
        if (base.CheckInternalConditions(o) && !_placing)
        {
            return true;
        }
        return false;
    }

    protected override void OnApply()
    {
        prefabInstance = Instantiate(prefab) as GameObject;
        var po = prefabInstance.GetComponent<PlacableObject>();
        if (po)
        {
            PlayerWorldInteraction.NotifyOfLongInteraction();
            po.StartProjecting();
            po.donePlacingEvent += OnPlacement;
            _placing = true;
    		MouseMaster.LockMouse();
        }
    }

    protected virtual void OnPlacement(bool successful) {
		_placing = false;
        if (successful) {
            // The item is removed here, after a placement succeeds.
            Inventory.instance.RemoveItem(gameObject.GetComponent<Item>(), 1);
            prefabInstance.transform.parent = VirtualPosition.instance.transform;
        } else {
            Destroy(prefabInstance);
        }
        prefabInstance = null;
	}
}
