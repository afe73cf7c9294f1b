/*
 * Spawns its prefab once at this object's position and rotation as a sibling, then removes itself.
 */
using UnityEngine;

public class SpawnPrefabOnStart : MonoBehaviour 
{
    public GameObject prefab;

    void Start () 
    {
        if (prefab)
        {
            GameObject newObject = Instantiate(prefab, this.transform.position, this.transform.rotation) as GameObject;
            // The new object goes under this object's parent so it outlives the Destroy below.
            newObject.transform.parent = transform.parent;
        }
        else
        {
            Debug.LogError(name + " SpawnPrefabOnStart requires a prefab reference", this);
        }
        // The spawner is destroyed whether or not a prefab was set.
        Destroy(gameObject);
	}
}
