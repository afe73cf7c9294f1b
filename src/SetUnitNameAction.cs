/*
 * Renames a game unit when run, then refreshes PlayerTarget if one exists.
 */
using UnityEngine;
using LansaTor;

public class SetUnitNameAction : MonoBehaviour, IAction 
{
    public GameUnit targetUnit;
    public string newName;

    public void DoAction(object o)
    {
        // The assigned unit takes priority; otherwise the unit is looked up from the action
        // parameter.
        var unit = targetUnit ? targetUnit : o.GetOrFindComponent<GameUnit>();
        if (unit)
        {
            unit.unitName = newName;

            if (PlayerTarget.instance)
            {
                PlayerTarget.instance.Refresh();
            }
        }
    }
}
