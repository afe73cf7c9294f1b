using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NavGridVisTest : MonoBehaviour 
{
	public bool run;
	public GameObject debugObject;
	public float tickSeconds = 1;
	
	// Use this for initialization
	void Start () 
	{
		if (!debugObject)
		{
			Debug.LogError("Navgridvistest needs a debug object. Disabling script");
			return;
		}
		
		// Polls each frame until run is ticked in the inspector, then starts the visualiser once.
		StartCoroutine(ListenForStartButton());
	}
	
	private IEnumerator ListenForStartButton()
	{
		while (!run)
			yield return null;
		
		StartCoroutine(ViewNav());
	}
	
	private IEnumerator ViewNav()
	{
		// Markers are pooled; each tick returns the previous set before placing new ones.
		RecycleBin binner = RecycleBinManager.GetRecycleBin(debugObject);
		List<GameObject> ourItems = new List<GameObject>();
		
		while (true)
		{
			//get what island we are on using the virtual position
			IslandGenerator gen = IslandPlacement.instance.GetGeneratorAtVirtual(transform.GetVirtualPosition());
			
			//did we find something?
			if (gen)
			{
				//does that island have a navgrid?
				NavGrid grid = gen.terrainTransform.GetComponent<NavGrid>();
				
				//short circut out if not so thate we dont keep running the following code
				if (grid)
				{
					//clear our items
					foreach (GameObject go in ourItems)
						binner.Remove(go);
					
					ourItems.Clear();
					
					//return all locations walkable as points, then iterate through to add more. distance is 10 units, and we do not want to, ignore obstacles
					Vector3[] foundPositions = grid.GetWalkablePositionsInRadius(transform.position, 10, false);
					print ("found "+foundPositions.Length+" cells");
					//iterate through all of the found positions on the grid
					foreach (Vector3 foundPosition in foundPositions)
					{
						ourItems.Add( binner.Add(foundPosition, Quaternion.identity) );
					}
				}
				else
				{
					Debug.LogError("No navgrid found");
				}
			}
			
			//and then sleep for the tick seconds
			yield return new WaitForSeconds(tickSeconds);
		}
	}
}
