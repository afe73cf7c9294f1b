using UnityEngine;

public class AIVisible : MonoBehaviour {
	readonly float MIN_CHECK_FREQUENCY = 0.01f;

	public float concealment = 0f; // normal human has zero concealment, a bush could have 10 concealment, anything with concealment higher than AIVision.acuity will never be seen.
	public float camo = 0f; // low values enhance chance of being detected. high values intesify

	[System.NonSerialized]
	public float baseCheckFrequency = 0.5f;
	
	public float GetCheckFrequency() {
		// Camo is clamped so the check interval stays positive; e.g. camo 1 gives 0.5 * 2 = 1
		// second between checks.
		float camoFinal = Mathf.Max (MIN_CHECK_FREQUENCY, camo + 1);
		return baseCheckFrequency * camoFinal;
	}
	
	public float GetConcealment() {
		return concealment;
	}

	void Start() {
		AIVision.RegisterVisible(this);
	}
	
	void OnDestroy() {
		AIVision.UnregisterVisible(this);
	}
}
