/*
 * A weighted catch entry whose biteDuration returns a new random value between the min and max on
 * each read.
 */
using UnityEngine;

public class CatchableFishNode : WeightedObject {

	public GameObject itemPrefab;
	public float minBiteDuration = 3f;
	public float maxBiteDuration = 5f;
	public FishingStat[] modifiedByStat;

	public float biteDuration {
		get {
			return Random.Range(minBiteDuration,maxBiteDuration);
		}
	}
}
