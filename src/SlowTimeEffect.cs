using UnityEngine;

public class SlowTimeEffect : DurationEffect {

	/// <summary>
	/// Negative values slow time; the same value is added and later subtracted.
	/// </summary>
	public float timescaleMod = -0.1f; 
	protected override void OnApply() {
		float previousScale = Time.timeScale;
		Time.timeScale += timescaleMod;
		// Scales the physics step in proportion to the time scale.
		Time.fixedDeltaTime *= Time.timeScale / previousScale;
	}

	protected override void OnRemove() {
		float previousScale = Time.timeScale;
		Time.timeScale -= timescaleMod;
		Time.fixedDeltaTime *= Time.timeScale / previousScale;
	}
}
