/*
 * Spawns a boat from the item at the water point the camera looks at. Land hit by the view ray,
 * distance limits, and any collider near the spot each block placement with a message. The boat
 * faces the player's heading, turned by rotationDegrees, and is parented to VirtualPosition.
 */
using UnityEngine;

public class BoatItem : Item {
	public GameObject boatPrefab;
	public float maxPlacementDistance= 40f;
	public float minPlacementDistance;
	public float radius = 5f;
	public float rotationDegrees;

	protected override void OnClickEffect() {
		SpawnBoatPrefab();
	}

	private void SpawnBoatPrefab() {
		float seaLevel = OceanMaster.seaLevel; 

		Ray ray = new Ray(Framework.mainCamera.transform.position, Framework.mainCamera.transform.forward);
		RaycastHit raycastHit;
		int mask = LayerMaskMaster.GetMask(LayerMaskType.PhysicalMinusPlayer);
		// The physics ray is capped at 40 units whatever maxPlacementDistance is. A hit above sea
		// level means solid ground comes before the water.
		if (Physics.Raycast(ray, out raycastHit, 40f, mask)) {
			if (raycastHit.point.y > seaLevel) {
				GUIMaster.ShowInfoText("You can only place your boat in water");
				return;
			}
		}

		Plane groundPlane = new Plane(Vector3.up, new Vector3(0, seaLevel, 0));
		float distance;

		// The plane at sea level gives the water point. When the camera points away from it the
		// raycast fails and nothing happens, with no message.
		if (groundPlane.Raycast (ray, out distance)) {
			
			if (distance < maxPlacementDistance ) {
				
				if (distance >= minPlacementDistance) {
					Vector3 pointOnGround = ray.GetPoint(distance);
					// Any collider at all within radius of the water point blocks placement.
					Collider[] cols = Physics.OverlapSphere(pointOnGround, radius);

					if (cols.Length > 0) {
						GUIMaster.ShowInfoText("That position is too close to land or another object");
						return;
					}
					
					GameObject boat = (GameObject)Instantiate(boatPrefab);
					boat.transform.position = pointOnGround;
					boat.transform.rotation = Framework.playerTransform.rotation;
					boat.transform.Rotate(Vector3.up, rotationDegrees);
					boat.transform.parent = VirtualPosition.instance.transform;
					

				}
				else {
					GUIMaster.ShowInfoText("You are too close to place the boat there");
				}
			}
			else {
				GUIMaster.ShowInfoText("You are too far away to place the boat there");
			}
		}
	}

}
