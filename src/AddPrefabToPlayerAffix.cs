/*
 * Each apply spawns a new copy of the prefab under the player at local zero and keeps a reference
 * to it; removal destroys that copy.
 */
using UnityEngine;

public class AddPrefabToPlayerAffix : ItemAffix
{
    public GameObject prefab;

    GameObject _addedPrefab;

    public override void ApplyEffect()
    {
        _addedPrefab = Instantiate(prefab) as GameObject;
        _addedPrefab.transform.parent = Framework.playerTransform;
        _addedPrefab.transform.localPosition = Vector3.zero;
        _addedPrefab.SetActive(true);
    }

    public override void RemoveEffect()
    {
        Destroy(_addedPrefab);
    }
}
