/*
 * Holds one loot option: its prefab, selection weight and stack range.
 */
using UnityEngine;

public class LootTreeNode : MonoBehaviour {

	public float weight = 1;
	public GameObject itemPrefab;
	public int minStackSize = 1;
	public int maxStackSize = 1;
}
