/*
 * Converts this object's virtual position to a grid cell and passes when that cell lies on an
 * island; not inverts.
 */
using UnityEngine;

public class OnIslandCondition : Condition
{
    public bool not;
    public override bool OnCheckCondition(object o)
    {
        GridPosition pos = IslandPlacement.instance.GlobalToGrid(transform.GetVirtualPosition());
        GridPosition resultPos;
        if (IslandPlacement.instance.DoesContainIsland(pos.x, pos.y, out resultPos))
        {
            return !not;
        }

        return not;
    }
}
