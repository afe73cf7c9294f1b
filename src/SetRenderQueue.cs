using UnityEngine;

/// <summary>
/// Sets the render queue of the renderer's materials, one queue per material in order. A script
/// that swaps the material calls SetValues again.
/// </summary>
[RequireComponent(typeof(Renderer))]
public class SetRenderQueue : MonoBehaviour {
	[Tooltip("Render queue for each of the renderer's materials, in order.")]
	public int[] queues = new int[] { 3000 };

	void Awake () {
		SetValues();
	}

	public void SetValues () {
		Material[] materials = GetComponent<Renderer>().materials;
		for (int i = 0; i < materials.Length && i < queues.Length; i++) {
			materials[i].renderQueue = queues[i];
		}
	}
}
