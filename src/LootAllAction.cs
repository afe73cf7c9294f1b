/*
 * Asks the loot UI to take all of its loot.
 */
using UnityEngine;

public class LootAllAction:MonoBehaviour,IAction{
    public void DoAction(object o){
        LootUI.instance.LootAll ();
    }
}
