/*
 * Passes when the checked object's Item has the same id as any listed prefab's Item, flipped by
 * not.
 */
using UnityEngine;
using System.Linq;

public class ParamIsItemCondition : Condition {
	public bool not;
	public GameObject[] itemPrefabs = new GameObject[1];


	public override bool OnCheckCondition (object o) {
		Item item = o.GetOrFindComponent<Item>();
		if (item) {
			var available = itemPrefabs.Select(n => n.GetComponent<Item>()).Where(m => m != null).Select(p => p.id);
			return available.Contains(item.id) ^ not;
		}
		return false;
	}
}
