using UnityEngine;

/// <summary>
/// Destroys a root object and spawns the prefab at this object's position and rotation.
/// </summary>
public class ReplaceWithPrefabAction : MonoBehaviour, IAction {
    //Specify GameObject
    public GameObject rootToDestroy; //if unassigned, will destroy this
    public GameObject prefab;

    public void DoAction(object o) {
        if (rootToDestroy == null) {
            rootToDestroy = gameObject;
        }

        Destroy(rootToDestroy); //destroy old go

        // Unity's Destroy is deferred to the end of the frame, so this transform is still readable
        // even when it is the destroyed root.
        GameObject instance = Instantiate(prefab, transform.position, transform.rotation) as GameObject; //Instantiate prefab that will replace this
        // Activated so a prefab saved inactive still appears.
        instance.SetActive(true);
    }
}
