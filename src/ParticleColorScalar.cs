/*
 * Keeps setting a particle system's start color to a base color scaled by two factors, using a
 * coroutine that runs every frame or at a fixed interval. Subclasses supply the factor through
 * OnUpdateScalar and set up state in OnInitialize, which runs once before the first update.
 */
using UnityEngine;
using System.Collections;

public class ParticleColorScalar : MonoBehaviour {

	public ParticleSystem particles;
	public bool scaleAlpha = false;

	public Color color = Color.white;

	[Range(0, 1)]
	public float scalar = 1;
	public float scalar2 = 1;

	public float updateInterval = -1;

	virtual protected float OnUpdateScalar() { return scalar; }
	virtual protected void OnInitialize () { }

	void Start() {

		if(!particles) {
			particles = GetComponent<ParticleSystem>();
			if(!particles) {
				// Returning here skips OnInitialize and the coroutine, so the color is never
				// updated.
				Debug.LogError("ParticleColorScalar needs particle system reference");
				return;
			}
		}

		OnInitialize();

		StartCoroutine(UpdateColor());
	}

	IEnumerator UpdateColor () {
		while (true) {

			scalar = OnUpdateScalar();
			// Example: white, scalar 0.5 and scalar2 2 give RGB 1; alpha is scaled only when
			// scaleAlpha is set.
			float r = color.r * scalar * scalar2;
			float g = color.g * scalar * scalar2;
			float b = color.b * scalar * scalar2;
			float a = color.a;
			if(scaleAlpha) {
				a *= scalar * scalar2;
			}
			particles.startColor = new Color(r, g, b, a);

			if(updateInterval > 0) {
				yield return new WaitForSeconds(updateInterval);
			}
			else {
				yield return null;
			}
		}
	}
}
