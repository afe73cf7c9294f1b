/*
 * Each time the inherited grid-position event fires, destroys this object if its grid cell is more
 * than minDistance from the player's cell, as GridPosition.Distance measures it.
 */
using UnityEngine;

public class DestroyAtGridDistance : GridPositionEvent
{
    public float minDistance = 2f;

    protected override void OnChangeGridPos()
    {
        
            GridPosition playerGridLoc = IslandPlacement.instance.GetPlayerGridLoc();

            GridPosition thisGridPos = IslandPlacement.instance.WorldToGrid(transform.GetVirtualPosition());

            float dist = thisGridPos.Distance(playerGridLoc);

            if (dist > minDistance)
                Destroy(gameObject);
        
    }

       
}
