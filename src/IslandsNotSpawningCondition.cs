/*
 * Fails only while IslandPlacement reports that islands are spawning; when there is no
 * IslandPlacement instance, it passes.
 */
using UnityEngine;

public class IslandsNotSpawningCondition : Condition {
    
    public override bool OnCheckCondition(object o)
    {
        if (IslandPlacement.instance)
        {
            if (IslandPlacement.instance.areIslandsCurrentlySpawning)
            {
                return false;
            }
        }
        return true;
    }
}
