/*
 * Prints the world-state integer stored under key to the console.
 */
using UnityEngine;

public class PrintWorldStateIntAction : MonoBehaviour, IAction {

    public string key;

    void Start () {
	    
	}

    public void DoAction(object o)
    {
        print(WorldState.instance.GetInt(key));
    }
}
