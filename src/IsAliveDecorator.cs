/*
 * Passes while health is above zero, and zero or negative health fails. Without unit stats the
 * node disables itself.
 */
using UnityEngine;

public class IsAliveDecorator : CheckStateDecorator 
{
    private UnitStats unitStats;
	
	protected override void OnStart ()
	{
		if (aiTransform)
		{
			unitStats = aiTransform.GetComponent<UnitStats>();
		}
		if (!unitStats)
		{
			Disable();
			Debug.LogError(name + ": Disabling because can't find required references");
		}
	}
	
	protected override bool CheckState()
	{
        float hp = unitStats.GetStat(UnitStat.Health);
        if (hp <= 0)
		{
			return false;
		}
		return true;
	}
}
