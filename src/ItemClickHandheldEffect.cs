/*
 * Applies this item's effects to another equipped item. CanApply picks the main-hand item, or the
 * equipped arrow when there is no main-hand item or it is a bow. OnApply transfers every child
 * Effect onto that item's held model when it has one, otherwise onto the item itself, without
 * applying it.
 */
using UnityEngine;

public class ItemClickHandheldEffect : ItemClickEffect
{
	private Item _targetItem;
	private Effect[] _effects;
	private Transform _conditionsParam;

	protected override void OnApply() {

		HandheldItem handheld = _targetItem.GetComponent<HandheldItem>();
		if (handheld) {
			foreach (var e in _effects) {
				e.TransferWithoutApply (handheld.model);
			}
		} else {
			foreach (var e in _effects) {
				e.TransferWithoutApply (_targetItem.transform);
			}
		}
	}

	protected override bool CanApply() {
		_effects = GetComponentsInChildren<Effect>();
		
		_targetItem = Inventory.instance.activeItemContainer.GetItemWithTag(ItemTag.MainHand);
		// Example: with a bow in the main hand, the equipped arrows receive the effects, not the
		// bow.
		if (!_targetItem || _targetItem.HasTag(ItemTag.Bow))
        {
            _targetItem = Inventory.instance.activeItemContainer.GetItemWithTag(ItemTag.Arrow);
            if (_targetItem)
            {
                _conditionsParam = _targetItem.transform;
            }
        }
        else
        {
            var handheld = _targetItem.GetComponent<HandheldItem>();
            if (handheld)
            {
                _conditionsParam = handheld.model;
            }
            else
            {
                _conditionsParam = _targetItem.transform;
            }
        }
		
		// Use needs both a target item and at least one Effect to transfer.
		if (_targetItem && _effects != null && _effects.Length > 0) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// A yes here runs only OnApply, without the sound, message and consumption steps of the base
	/// Apply.
	/// </summary>
	public void OnDialogResponse(bool answer) {
		if (answer) {
			OnApply();
		}
	}

    protected override Object GetConditionsParam()
    {
        return _conditionsParam;
    }
}
