/*
 * Adds a navigation grid to the terrain's GameObject, copies settings from a NavGrid on this node
 * when there is one, and sizes it to the terrain in whole units. BuildGrid takes OnGridBuilt as
 * its callback, and that callback completes the node.
 */
using UnityEngine;

public class NavGridAddon : IslandGenTreeNode 
{
	[HideInInspector] public NavGrid navGrid;
	public bool addRadiusModiferPostprocess = true;

	protected override void OnRun()
	{
		var terrainTransform = islandGenScript.terrainTransform;
		var terrainData = islandGenScript.terrainData;
		var originalNavGrid = GetComponent<NavGrid>();

		navGrid = terrainTransform.gameObject.AddComponent<NavGrid>();
		if (originalNavGrid)
		{
			originalNavGrid.Clone(navGrid);
		}
		navGrid.width = (int)terrainData.size.x;
		navGrid.height = (int)terrainData.size.z;

		if (addRadiusModiferPostprocess)
		{
			navGrid.gameObject.AddComponent<NavGridRadiusModifier>();
		}

		navGrid.BuildGrid(islandGenScript.heightmapCalculator,OnGridBuilt);
	}
	public void OnGridBuilt()
	{
		RunComplete();
	}

}
