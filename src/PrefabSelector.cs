/*
 * Builds a WeightedSelector from each loot entry's prefab and chance, and returns its selection.
 */
using UnityEngine;

public class PrefabSelector : MonoBehaviour {
	public LootItem[] prefabs;

	public GameObject SelectPrefab() {
		WeightedSelector<GameObject> selector = new WeightedSelector<GameObject>();
		foreach(LootItem loot in prefabs) {
			selector.Add(loot.prefab, loot.chance);
		}
		return selector.Select();
	}
}
