/*
 * Holds crafting tags and power values for an object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CraftingItem : MonoBehaviour {
	public Action usedInRecipeEvent;

	public CraftingRecipeComponent componentTags = new CraftingRecipeComponent();
	public List<CraftingPower> craftingPowers = new List<CraftingPower>();

	public void Start () {
		Item item = GetComponent<Item>();

		// Only objects that also have an Item record themselves as the specific item in their
		// tags.
		if (item) {
			componentTags.specificItem = gameObject;
		}
	}
}
