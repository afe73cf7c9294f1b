/*
 * Each frame, places this object at the local X/Z of grid coordinates (x, y) and keeps its height.
 * Until a Terrain is found and its data cached, frames only search and return.
 */
using UnityEngine;

public class GridToLocalTest : MonoBehaviour 
{
	public float x, y;
	private TerrainData terrainData;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!terrainData)
		{
			Terrain t = (Terrain)FindObjectOfType(typeof(Terrain));
			
			if (t)
			{
				terrainData = t.terrainData;
			}
			
			return;
		}
		
		TerrainDataWrapper tdw = new TerrainDataWrapper(terrainData);
		
		Vector2 local = HeightmapCalculator.GridToLocal(x, y, tdw);
		float height = transform.position.y;
		
		transform.position = new Vector3(local.x, height, local.y);
	}
}
