/*
 * Sets the inherited world-state keys to a random integer from min to max, both included.
 */
using UnityEngine;
public class RandomizeWorldStateIntAction : SetWorldStateAction {
    public int min = 0;
    public int max = 1;
    public override void DoAction (object o) {
        // The integer Random.Range excludes its upper bound, so max+1 makes max reachable. The
        // defaults 0 and 1 give either 0 or 1.
        int randInt = Random.Range (min, max+1);
        WorldState.instance.SetInt (keys, randInt);
    }   
}
