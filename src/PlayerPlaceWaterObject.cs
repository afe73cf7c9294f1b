/*
 * Places on land or on the sea surface. Aiming first takes a terrain hit above sea level within 40
 * units; otherwise it takes the point where the camera ray crosses the sea-level plane within
 * maxDistance, lifted to the ocean height there. A spot is valid only when the base conditions
 * pass and no OverlapSphere on the preview finds any collider.
 */
using UnityEngine;

public class PlayerPlaceWaterObject : PlayerPlaceObject {
	
	protected override bool GetIntersect(out RaycastHit hit) {

		float seaLevel = OceanMaster.seaLevel;
		
		Ray camRay = new Ray(Framework.mainCamera.transform.position, Framework.mainCamera.transform.forward);

		//1. get the closest terrain collision
		int layerMask = LayerMaskMaster.GetMask(LayerMaskType.PhysicalMinusPlayer);
		if(Physics.Raycast(camRay, out hit, 40, layerMask)) {
			// Terrain hits at or below sea level fall through, so aiming at the seabed targets the
			// water surface above it.
			if(hit.point.y > seaLevel) {
				return true;
			}
		}
		
		//2. check sea level hit
		Plane p = new Plane(Vector3.up, new Vector3(0, seaLevel, 0));
		float enter;
		// Plane.Raycast returns false when the ray is parallel to the plane or points away from
		// it.
		if(p.Raycast(camRay, out enter)) {
			if(enter < maxDistance) {
				Vector3 hitLoc = camRay.GetPoint(enter);
				
				float hitLocHeight = OceanMaster.HeightAtGlobalLoc(hitLoc);
				
				Vector3 pos = new Vector3(hitLoc.x, hitLocHeight, hitLoc.z);
				
				// Builds a hit by hand with the fields placement reads; the normal is straight up.
				hit.barycentricCoordinate = Vector3.zero;
				hit.distance = enter;
				hit.normal = Vector3.up;
				hit.point = pos;
				
				return true;
			}
		}
		
		return false;
	}
	
	protected override bool CheckInternalConditions(object o) {
		if(base.CheckInternalConditions(o)) {
			if(_refTransform) {

				if(!(o is RaycastHit)) {
					return false;
				}

				RaycastHit hit = (RaycastHit)o;

				// A zero point counts as no hit.
				if(hit.point != Vector3.zero) {
					GameObject go = _refTransform.gameObject;
					if(go) {
						OverlapSphere[] overlapScripts = go.GetComponentsInChildren<OverlapSphere>();
						
						foreach(OverlapSphere overlapScript in overlapScripts) {
							Collider[] cs = overlapScript.GetCollidersInSphere();

							if(cs.Length > 0) {
								return false;
							}
						}
						return true;
					}
				}
			}
		}
		return false;
	}
}
