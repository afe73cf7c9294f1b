/*
 * Keeps targetGO active only while the Item on this object is equipped, or only while it is not
 * when invert is set.
 */
using UnityEngine;

[RequireComponent(typeof(Item))]
public class ActivateGameObjectWhileEquipped : MonoBehaviour 
{
    public GameObject targetGO;

    public bool invert;

	// Use this for initialization
	void Start () 
    {
        Item item = GetComponent<Item>();

        item.activationStateChangedEvent += item_activationStateChangedEvent;

	}

    void item_activationStateChangedEvent(bool isItemEquipped, Item item)
    {
        // XOR with invert flips the result, so equipped true with invert true hides the object.
        targetGO.SetActive(isItemEquipped ^ invert);
    }

}
