/*
 * Moves this object whenever the button flag changes in either direction, to the grid cell given
 * by eastLoc and northLoc converted to world space, offset 256 on x and z and raised 500.
 */
using UnityEngine;

public class TeleportPlayer : MonoBehaviour {
    
    public bool button;

    bool _lastButtonValue;

    public int northLoc;
    public int eastLoc;

    void Update() {
        if (button != _lastButtonValue) {
            _lastButtonValue = button;
            Teleport();
        }
    }

    void Teleport() {
        var newLocGrid = new GridPosition(eastLoc, northLoc);
        var newLoc = IslandPlacement.instance.GridToWorld(newLocGrid);
        var virtualLoc = VirtualPosition.VirtualToWorld(newLoc);
        virtualLoc += new Vector3(256, 0, 256);

        transform.position = virtualLoc + new Vector3(0, 500, 0);
    }
}
