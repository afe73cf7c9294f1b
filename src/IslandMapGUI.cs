/*
 * At start, asks the WorldMap on the same GameObject to build its island data.
 */
using UnityEngine;

public class IslandMapGUI : MonoBehaviour
{
	public GameObject smallIslandPrefab;
	public GameObject largeIslandPrefab;
	
	void Start()
	{
		WorldMap worldMap = GetComponent<WorldMap>();
		worldMap.BuildIslandData();
	}
	
	public void RefreshUI()
	{
	}
}
