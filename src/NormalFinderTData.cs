/*
 * While gizmos are drawn, converts this object's position into terrain grid coordinates. It draws
 * the terrain normal at that point as a magenta ray three units long, then snaps the object's Y to
 * the terrain height there.
 */
using UnityEngine;

public class NormalFinderTData : MonoBehaviour 
{
	public Terrain terrain;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnDrawGizmos()
	{
		if (!terrain)
			return;
		
		// The grid lookup works from the position relative to the terrain's transform.
		Vector3 localPos = terrain.transform.InverseTransformPoint(transform.position);
		TerrainData data = terrain.terrainData;
		
		TerrainDataWrapper tdw = new TerrainDataWrapper(data);
		
		print (HeightmapCalculator.LocalToGrid(transform.localPosition, tdw));
		
		Vector2 grid = HeightmapCalculator.LocalToGrid(localPos, tdw);
		
		Vector3 normal = HeightmapCalculator.GetNormal(tdw, grid.x, grid.y);
		Gizmos.color = Color.magenta;
		Gizmos.DrawRay(transform.position, normal * 3f);

		Vector2 heightSlope = HeightmapCalculator.GetLocalHeightAndSlope(tdw, grid.x,grid.y);

		transform.position = new Vector3(transform.position.x, heightSlope.x, transform.position.z);
	}
}
