/*
 * Passes once after health drops. The health observer sets a flag when the new value is lower, as
 * from 100 to 90, and CheckState clears the flag when it reads it.
 */
using UnityEngine;

public class RecentlyDamagedDecorator : CheckStateDecorator 
{
    private UnitStats unitStats;
	private bool tookDamage;
	public float secondsThreshold = 1f;
	
	protected override void OnStart ()
	{
		base.OnStart ();
		if (aiTransform)
		{
			unitStats = aiTransform.GetComponent<UnitStats>();
		}
		if (!unitStats)
		{
			Disable();
			Debug.LogError(name + ": Disabling because can't find required references");
			return;
		}
		unitStats.AddPostChangeObserver(UnitStat.Health, OnHealthChange);
	}

	protected override bool CheckState()
	{
		if (tookDamage)
		{
			tookDamage = false;
			return true;
		}
		return false;
	}
	
	private void OnTakeDamage()
	{
		tookDamage = true;
	}

	private void OnHealthChange(float oldVal, float newVal)
	{
		if (newVal < oldVal)
		{
			OnTakeDamage();
		}
	}
}
