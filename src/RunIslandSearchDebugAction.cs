/*
 * Runs the IslandSearch component on this object and logs whether an island was found and where.
 */
using UnityEngine;

public class RunIslandSearchDebugAction : MonoBehaviour, IAction {
    public void DoAction(object o) {
        print("doing island search");
        IslandSearch search = GetComponent<IslandSearch>();

        if(search)
        {
            GridPosition gp;
            // gp holds a meaningful position only when Find returns true.
            if(search.Find(out gp))
            {
                Debug.Log("Island found at " + gp.ToString());
            }
            else
            {
                Debug.Log("Island search yielded no results");
            }
        }
        else
        {
            print ("Failed to find island search");
        }
    }
}
