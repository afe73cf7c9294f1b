using UnityEngine;

public class OverlapSphere : MonoBehaviour {
	public float radius;
	/// <summary>
	/// The default mask 1 selects only the first layer.
	/// </summary>
	public LayerMask layerMask = 1;
	
	/// <summary>
	/// Finds colliders within radius of this object on the chosen layers. The gizmo draws the same
	/// sphere.
	/// </summary>
	public Collider[] GetCollidersInSphere() {
		return Physics.OverlapSphere(transform.position, radius, layerMask);	
	}
	
	public bool DoesOverlap() {
		return (GetCollidersInSphere().Length>0);
	}
	
	public void OnDrawGizmos() {
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(transform.position, radius);
	}
}
