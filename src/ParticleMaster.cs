using UnityEngine;

/// <summary>
/// Holds the shared particle prefabs and attaches them to objects.
/// </summary>
public class ParticleMaster : MonoBehaviour {
	[Tooltip("Particles that make an object stand out, such as fruit that has fallen from a tree.")]
	public GameObject visualParticlesPrefab;

	/// <summary>
	/// Set in Awake; the static helpers do nothing until an instance exists.
	/// </summary>
	public static ParticleMaster instance;

	/// <summary>
	/// The particles are parented to the target, so they move and are destroyed with it.
	/// </summary>
	public static void AddVisualParticles(GameObject target) {
		if(instance) {
			GameObject particles = Instantiate(instance.visualParticlesPrefab, target.transform.position, Quaternion.identity) as GameObject;
			particles.transform.parent = target.transform;
		}
	}

	void Awake() {
		instance = this;
	}
}
