/*
 * Crafts the prefab that the attached PrefabSelector picks each time, instead of the fixed
 * itemPrefab.
 */
using UnityEngine;

[RequireComponent(typeof(PrefabSelector))]
public class RecipeResultFromPrefabSelector : RecipeResult {
    protected override GameObject GetItemPrefab() {
        var prefabSelector = GetComponent<PrefabSelector>();
        var selectedPrefab = prefabSelector.SelectPrefab();
        return selectedPrefab;
    }
}
