/*
 * Each frame, sums the reflection intensity of the listed bodies, clamps the sum to 0..1 and
 * multiplies it by scale for the global value; for example 0.7 plus 0.6 clamps to 1, giving just
 * scale.
 */
using UnityEngine;

public class ReflectionIntensityController : MonoBehaviour {

	public CelestialBody[] celestialBodies;

	[Range(0, 1)]
	public float scale;


	void Update () {
		UpdateReflectionIntensity();
	}

	private void UpdateReflectionIntensity(){
		
		float totalIntensity = 0f;

		for (int i = 0; i < celestialBodies.Length; i++) {
			totalIntensity += celestialBodies[i].reflectionIntensity;
		}

		RenderSettings.reflectionIntensity = Mathf.Clamp01(totalIntensity) * scale;
	}
}
