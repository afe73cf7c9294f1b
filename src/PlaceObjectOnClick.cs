/*
 * On use, starts placement through the required PlayerPlaceObject component.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerPlaceObject))]
public class PlaceObjectOnClick : ItemClickEffect {
    protected override void OnApply() {
		GetComponent<PlayerPlaceObject>().StartPlacement();
	}
}
