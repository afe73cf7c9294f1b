/*
 * Compares the ratio of current to maximum health with threshhold; 30 of 100 gives 0.3 against the
 * default 0.5.
 */
using UnityEngine;

public class HealthPercentageDecorator : CheckStateDecorator 
{
    private UnitStats unitStats;
	public CompareType compareType;
	public float threshhold = .5f;
	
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
	
	protected override bool CheckState ()
	{
		float max = unitStats.GetStat(UnitStat.MaxHealth);
        float cur = unitStats.GetStat(UnitStat.Health);
		// A maximum health of zero makes the check fail instead of dividing.
		if (max != 0f)
		{
			float percent = cur / max;
			if (CompareHelper.Compare(percent, threshhold, compareType))
			{
				return true;
			}
		}
		return false;
	}
}
