/*
 * On start, instantiates each prefab in contents and adds those carrying an Item to the chest's
 * container.
 */
using UnityEngine;

public class TreasureChest : MonoBehaviour {

	public GameObject[] contents;
	public ItemContainer itemContainer;

	// Use this for initialization
	void Start () {
		// Falls back to a child container when none is assigned.
		if (!itemContainer) {
			itemContainer = GetComponentInChildren<ItemContainer>();
		}
		foreach (GameObject content in contents) {
			GameObject contentsGO = (GameObject) Instantiate(content);
			Item contentsItem = contentsGO.GetComponent<Item>();
			// Instances without an Item stay in the scene unadded.
			if (contentsItem) {
				itemContainer.AddItem(contentsItem);
			}
		}
	}
}
