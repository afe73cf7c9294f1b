/*
 * Sparks actions after health changes whenever the new health, as a percentage of max health,
 * passes the configured comparison. It observes the Health stat from Start until OnDestroy.
 */
using UnityEngine;

public class SparkActionOnHealthPercentage : ActionSparker 
{
    public UnitStats unitStats;
    public CompareType compareType;
    public float percentageThreshold;

    protected override void Start()
    {
        base.Start();
        if(!unitStats)
        {
            unitStats = GetComponent<UnitStats>();
        }
        unitStats.AddPostChangeObserver(UnitStat.Health, HealthChangedEventHandler);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        if (unitStats)
        {
            unitStats.RemovePostChangeObserver(UnitStat.Health, HealthChangedEventHandler);
        }
    }

    void HealthChangedEventHandler(float oldValue, float newValue)
    {
        // For example, health 25 of max 200 gives 12.5. Max health of zero gives an infinite or
        // NaN float rather than an exception.
        float currentPercentage = newValue / unitStats.GetStat(UnitStat.MaxHealth) * 100;
        // Checked on every health change, not just when the threshold is crossed, so repeated
        // changes that stay past it spark each time.
        if(CompareHelper.Compare(currentPercentage, percentageThreshold, compareType))
        {
            SparkAction();
        }
    }
}
