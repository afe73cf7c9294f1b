/*
 * At start, triggers the SpawnGameObject on this object and, if asked, lets the spawned object
 * take this object's place.
 */
using UnityEngine;

[RequireComponent(typeof(SpawnGameObject))]
public class SpawnGameObjectOnStart : MonoBehaviour 
{
    public bool replaceThisGameobject = true;

    void Start() 
    {
        GameObject spawned = GetComponent<SpawnGameObject>().Spawn();
        // Replacement happens only when something was spawned. The object is moved to this
        // object's parent first so it survives the Destroy.
        if (replaceThisGameobject && spawned) 
        {
            spawned.transform.parent = transform.parent;
            Destroy(gameObject);
        }
	}
}
