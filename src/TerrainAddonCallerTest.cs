/*
 * At start, broadcasts RunAddon with the terrain's data down this object's hierarchy. Pressing
 * Interact broadcasts OnIslandDespawn and then RunAddon again. Both use DontRequireReceiver, so
 * objects without a handler are skipped.
 */
using UnityEngine;

public class TerrainAddonCallerTest : MonoBehaviour 
{
	private Terrain terrain;
	private TerrainData terrainData;
	// Use this for initialization
	void Start () 
	{
		terrain = GetComponent<Terrain>();
		terrainData = terrain.terrainData;
		
		RunAddons();
	}
	
	// Update is called once per frame
	void Update () 
	{
	    if (Input.GetButtonDown("Interact"))
		{
			DespawnIsland();
			RunAddons();
		}
	}
	
	private void RunAddons()
	{
		//O(children * addons)
		transform.BroadcastMessageRecursively("RunAddon", terrainData, SendMessageOptions.DontRequireReceiver);
	}
	
	private void DespawnIsland()
	{
		transform.BroadcastMessageRecursively("OnIslandDespawn", SendMessageOptions.DontRequireReceiver);
	}
}
