/*
 * Applies each change in modifications to a UnitStats taken from the field, the parameter, or the
 * parameter's game object.
 */
using UnityEngine;

public class ModifyUnitStatAction : MonoBehaviour, IAction
{
	public UnitStats unitStats;
	public UnitStatValue[] modifications = new UnitStatValue[1];

	public virtual void DoAction(object o)
	{
		// Whatever is found stays in the field, so later calls reuse it and ignore their
		// parameter.
		if (!unitStats)
		{
			unitStats = o as UnitStats;

			if (!unitStats)
			{
				GameObject go = o.GetGameObject();
				if (go)
				{
					unitStats = go.GetComponent<UnitStats>();
				}
			}
		}

		if (unitStats)
		{
			foreach(var modification in modifications)
			{
				unitStats.AugmentStat(modification);
			}
		}
	}
}
