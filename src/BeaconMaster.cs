/*
 * Keeps one spawned beacon per island found by IslandSearch and can hide or show the parts of the
 * beacon for one island. findBeacon runs whenever the player's grid location changes and spawns
 * beacons only for islands missing from beaconPositionsOld, then replaces that list.
 * RefreshBeacons runs after a save finishes loading: it destroys every beacon and clears the known
 * list, so the next findBeacon rebuilds beacons for all islands. The static instance is set in
 * Start, so callers must check it first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class BeaconMaster : MonoBehaviour
{
    public GameObject beaconTargetPrefab;
    public List<GameObject> currentBeacons;
    public static BeaconMaster instance;
    public List<GridPosition> beaconPositionsOld = new List<GridPosition>();
    public float seaLevelOffset = 2.0f;
    IslandSearch _islandSearch;
    
    public void findBeacon()
    {
        // get all integral islands
        var allIslands = new List<GridPosition>(_islandSearch.FindAll());

        // get islands that were not known before
        var addedIslands = allIslands.Except(beaconPositionsOld).ToList();

        // add new beacons for added islands
        foreach (GridPosition addedIsland in addedIslands)
        {
            var islandConstraints = IslandPlacement.instance.GetConstraintsForGridLoc(addedIsland);

            // Both x and z get the same offset from the island's grid corner; an island of size 2
            // is shifted by 512 on each axis.
            float offset = islandConstraints.size * 256;
            Vector3 islandCenter = new Vector3(addedIsland.x * IslandPlacement.instance.gridSquareSize + offset, OceanMaster.seaLevel + seaLevelOffset, addedIsland.y * IslandPlacement.instance.gridSquareSize + offset);

            if (beaconTargetPrefab)
            {
                GameObject beacon = Instantiate(beaconTargetPrefab) as GameObject;
                // Pointing the beacon's StayAtDistance at this transform gives Beacon.updateFlare
                // the anchor it measures distance from.
                beacon.GetComponentInChildren<StayAtDistance>().anchor = transform;

                beacon.transform.SetVirtualPosition(islandCenter);
                currentBeacons.Add(beacon);
            }
        }

        // Beacons for islands that drop out of the search are not removed here; they stay in
        // currentBeacons until RefreshBeacons.
        beaconPositionsOld = new List<GridPosition>(allIslands);
    }

    public void SetFakeBeaconActive(GridPosition beaconGridPos, bool visible)
    {
        // Find followed by the equality check works as a membership test, so grid positions not in
        // the known island list are ignored.
        var positionInList = beaconPositionsOld.Find(x => x == beaconGridPos);
        if (positionInList == beaconGridPos)
        {
            foreach (var beacon in currentBeacons)
            {
                var gridPos = GridPosition.GetGridPosition(beacon.transform.GetVirtualPosition().x, beacon.transform.GetVirtualPosition().z, IslandPlacement.instance.gridSquareSize);

                // The out argument overwrites gridPos with the position DoesContainIsland reports,
                // and that value is what gets compared with beaconGridPos.
                IslandPlacement.instance.DoesContainIsland(gridPos.x, gridPos.y, out gridPos);

                if (gridPos == beaconGridPos)
                {
                    // Enumerating a transform visits only its direct children, so the beacon root
                    // stays active while its child objects are toggled.
                    foreach (Transform child in beacon.transform)
                    {
                        if (child.transform != beacon.transform)
                        {
                            child.gameObject.SetActive(visible);
                        }
                    }
                }
            }
        }
    }

    public void RefreshBeacons()
    {
        // Clearing the known positions as well as the beacon list makes findBeacon treat every
        // island as new and spawn a full set.
        GameObject[] beaconsCopy = currentBeacons.ToArray();

        currentBeacons.Clear();

        beaconPositionsOld.Clear();

        foreach (GameObject beacon in beaconsCopy)
        {
            Destroy(beacon);
        }
        

        findBeacon();
    }

	// Use this for initialization
	void Start ()
    {
        instance = this;
        _islandSearch = GetComponent<IslandSearch>();
        // The handlers are added once here and never removed.
        IslandPlacement.instance.playerGridLocChangedEvent += findBeacon;
        SaveMaster.instance.loadCompleteEvent += RefreshBeacons;
	}
}
