/*
 * Hides the shared beacon for the island this object sits on while the object exists, and shows it
 * again when the object is destroyed. The position is captured once in Start, so both calls
 * resolve to the same island cell even if the object later moves.
 */
using UnityEngine;

public class BeaconSpawned : MonoBehaviour
{
    Vector3 staticVirtualPosition;

    void Start()
    {
        staticVirtualPosition = transform.GetVirtualPosition();
        SetFakeBeaconActive(false);

        // RefreshBeacons rebuilds beacons with their children active after a load, so the beacon
        // is hidden again once loading completes.
        if (SaveMaster.isLoading)
        {
            SaveMaster.instance.loadCompleteEvent += SetFakeBeaconInactive;
        }
    }

    void OnDestroy()
    {
        SetFakeBeaconActive(true);
    }

    void SetFakeBeaconActive(bool active)
    {
        // Both singletons are checked because they may not be set yet, or may already be gone
        // during teardown.
        if (IslandPlacement.instance && BeaconMaster.instance)
        {
            var gridPos = GridPosition.GetGridPosition(staticVirtualPosition.x, staticVirtualPosition.z, IslandPlacement.instance.gridSquareSize);
            IslandPlacement.instance.DoesContainIsland(gridPos.x, gridPos.y, out gridPos);
            BeaconMaster.instance.SetFakeBeaconActive(gridPos, active);
        }
    }

    void SetFakeBeaconInactive()
    {
        SetFakeBeaconActive(false);
    }
}
