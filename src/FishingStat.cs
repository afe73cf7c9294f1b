/*
 * Four fishing stat categories, numbered 0–3 in declaration order.
 */
using UnityEngine;

public enum FishingStat {

	DeepSea,
	Jungle,
	Rare,
	Shallows,
	
}
