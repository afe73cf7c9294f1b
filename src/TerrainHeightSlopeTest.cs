using UnityEngine;

public class TerrainHeightSlopeTest : MonoBehaviour 
{
	public Transform visualObject;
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

		//get a cached copy of our items. remember that these become copies of values, not references
		float[,] heights = terrainData.GetHeights(0, 0, terrainData.alphamapWidth, terrainData.alphamapHeight);
		Vector3 pos = transform.position;
		Vector3 terrainDataSize = terrainData.size;
		float alphamapResolution = terrainData.alphamapResolution;
		
		// Only value copies are used off the main thread, since Unity objects must be touched on
		// the main thread.
		SaltLoom.RunAsync(delegate
		{
			Vector2 grid = HeightmapCalculator.LocalToGrid(pos, terrainDataSize, alphamapResolution);
			Vector2 hs = HeightmapCalculator.GetLocalHeightAndSlope(heights, terrainDataSize, alphamapResolution, grid.x, grid.y);
			
			SaltLoom.QueueOnMainThread(delegate
			{
				// Transform is read again here, on the main thread, after the async step.
				Vector3 position = new Vector3(transform.position.x, hs.x, transform.position.z);
				visualObject.position = position;
			});
		});
	}
}
