using UnityEngine;

/// <summary>
/// Spawns the prefab at the location GetLocation gives, with this object's rotation. Spawns at this
/// object unless a subclass picks another spot.
/// </summary>
public class SpawnPrefabAction : MonoBehaviour, IAction
{
	public GameObject prefab;

	public void DoAction(object o)
	{
		Instantiate(prefab, GetLocation(), transform.rotation);
	}

	/// <summary>
	/// The world position to spawn at.
	/// </summary>
	protected virtual Vector3 GetLocation()
	{
		return transform.position;
	}
}
