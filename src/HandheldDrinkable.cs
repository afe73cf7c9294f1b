/*
 * Drinks a held potion. Action 1 moves and rotates the hand to the drink pose. OnDrink then
 * transfers every UnitEffect on this object to the player and schedules the return animation. Once
 * the hand is back, the item is removed from the inventory and destroyed. _drinking blocks new
 * presses until that last step.
 */
using UnityEngine;
using System.Collections;

public class HandheldDrinkable : HandheldModel {
	private bool _drinking;
	public Vector3 DrinkLocation;
	public Vector3 DrinkRotation;
	
	public float drinkAnimationDuration = 0.4f;
	public float drinkAnimationStopDuration = 0.1f;
	
	public override void OnActivated(){
		base.OnActivated();
	}
	
	public override void OnAction1Down(){
		if (!_drinking) {
			handGhettoAnimator.Move(DrinkLocation, drinkAnimationDuration, OnDrink);
			handGhettoAnimator.Rotate(DrinkRotation, drinkAnimationDuration);
			
		    _drinking = true;
		}
		
	}
	
	public void OnDrink (){
		// The return starts drinkAnimationStopDuration seconds after the drink pose is reached. It
		// uses the same duration as the forward move.
		Invoke("AnimateBack",drinkAnimationStopDuration);
		UnitEffect[] effects = GetComponents<UnitEffect>();
		Transform t = Framework.playerTransform;
		foreach(UnitEffect e in effects) {
			e.Transfer(t);
		}
	}

    public void OnDrinkAnimationBack()
    {
        _drinking = false;
    	// item is set by HandheldItem.Awake on the model's HandheldModel.
    	Inventory.instance.RemoveItem(item);
    	Destroy(item.gameObject);
    }

    public override void ModifyHitMessages(System.Collections.Generic.IEnumerable<HitMessageComponent> components)
    {
    	Debug.LogError("Tried to modify hit messages of a potion: " + transform.name);
    }

    void AnimateBack() {
		handGhettoAnimator.Move(handheldItem.localHandPosition, drinkAnimationDuration, OnDrinkAnimationBack);
    	handGhettoAnimator.Rotate(handheldItem.localHandRotation, drinkAnimationDuration);
    }
}
