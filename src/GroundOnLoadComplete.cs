/*
 * Once a save finishes loading, drops this object onto whatever lies below it, as long as that
 * surface is not tagged Boat or Structure and sits above the ocean height at that spot.
 */
using UnityEngine;

public class GroundOnLoadComplete : MonoBehaviour {

    public float yOffset = 2;

    void Start() {
        SaveMaster.instance.loadCompleteEvent += OnLoadComplete;
    }

    public void OnLoadComplete() {
        RaycastHit hit;
        var src = transform.position + new Vector3(0, 1000, 0);
        // The ray starts 1000 up and reaches 3000, so it finds ground up to 2000 below the object.
        if (Physics.Raycast(src, -Vector3.up, out hit, 3000, LayerMaskMaster.GetMask(LayerMaskType.PhysicalMinusPlayer))) {
            var tag = hit.transform.tag;
            if (tag != "Boat" && tag != "Structure") {
                float y = OceanMaster.HeightAtGlobalLoc(transform.position);
                if (hit.point.y > y) {
                    transform.position = hit.point + new Vector3(0, yOffset, 0);
                }
            }
        }

    }
}
