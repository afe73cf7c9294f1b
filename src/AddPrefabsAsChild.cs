/*
 * At start, instantiates the prefab count times and parents each copy under this object, keeping
 * the copy's local position, rotation and scale.
 */
using UnityEngine;

public class AddPrefabsAsChild : MonoBehaviour 
{
	public GameObject prefab;
	public int count;
	
	// Use this for initialization
	void Start () 
	{
		for (int z = 0; z < count; z++)
		{
			GameObject go = Object.Instantiate(prefab);
			
			go.transform.SetParent(transform, false);
		}
	}
}
