using UnityEngine;

public class SlowTimeEffect : DurationEffect {

	/// <summary>
	/// Negative values slow time; the same value is added and later subtracted.
	/// </summary>
	public float timescaleMod = -0.1f; 
	protected override void OnApply() {
		Time.timeScale += timescaleMod;
		// Adds the same offset to the physics step as to the time scale.
		Time.fixedDeltaTime += timescaleMod;
	}

	protected override void OnRemove() {
		Time.timeScale -= timescaleMod;
		Time.fixedDeltaTime-= timescaleMod;
	}
}
