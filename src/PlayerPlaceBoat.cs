/*
 * Water placement for boats. The boat comes from BoatMaster using this object's Item, any boat
 * this script placed earlier is destroyed first, and placement plays the water sound.
 */
using UnityEngine;

public class PlayerPlaceBoat : PlayerPlaceWaterObject {

	protected override void BeforePlaced(RelativePosition rp) {
		base.BeforePlaced(rp);

		if(_placedObject) {
			Destroy(_placedObject);
		}
	}

	protected override GameObject GetSpawnedObject(Vector3 position, Quaternion rotation) {
		Item boatItemScript = gameObject.GetComponent<Item>();
		return BoatMaster.instance.PlaceBoat(boatItemScript, position, rotation);
	}

	/// <summary>
	/// Not calling base skips the inventory decrement, the particles and the normal sound.
	/// </summary>
	protected override void OnPlaced(GameObject newGO, RelativePosition rp) {
		if(newGO) {
			PlayerPlaceObjectMaster.PlayWaterPlacementSound(newGO.transform.position);
		}
	}
}
