/*
 * Sets health to zero on each GameUnit on this object and its children whose health is still above
 * zero.
 */
using UnityEngine;

public class KillChildGameUnitsAction : MonoBehaviour, IAction {

    GameObject go;

	public void DoAction(object o)
    {
        if (!go)
        {
            go = gameObject;
        }
        GameUnit[] gameUnits = GetComponentsInChildren<GameUnit>();
        foreach(GameUnit gu in gameUnits)
        {
            // Units already at zero or below are left unchanged.
            if(gu.unitStats.GetStat(UnitStat.Health)>0)
            {
                gu.unitStats.SetStat(UnitStat.Health, 0);
            }
        }
    }
}
