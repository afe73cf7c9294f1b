/*
 * Re-checks a conditional on a timer after each run, passing along that run's parameter. Each
 * DoAction resets the count and stops earlier coroutines, so only the latest run keeps sparking.
 */
using UnityEngine;

public class SparkConditionalPeriodicallyAction : MonoBehaviour, IAction 
{
    public Conditional targetConditional;
    public float interval = 1;

    [Tooltip("The number of times to spark the conditional for a single call to this action. 0 or less means no limit")]
    public int maxSparks = -1;
    [Tooltip("skip the interval duration for the first spark")]
    public bool prewarm = false;

    int _sparkCount = 0;
    object _actionParam;

    public void DoAction(object o)
    {
        _sparkCount = 0;
        _actionParam = o;
        StopAllCoroutines();
        StartCoroutine(SparkConditionCoroutine());
    }

    System.Collections.IEnumerator SparkConditionCoroutine()
    {
        if (prewarm)
        {
            targetConditional.CheckConditions(_actionParam);
            _sparkCount++;
        }

        // With maxSparks 3, prewarm gives checks at 0, 1 and 2 intervals, and no prewarm gives
        // checks at 1, 2 and 3; a value of zero or less never stops.
        while (maxSparks <= 0 || _sparkCount < maxSparks)
        {
            yield return new WaitForSeconds(interval);
            targetConditional.CheckConditions(_actionParam);
            _sparkCount++;
        }
    }

    void Start()
    {
        if (targetConditional == null)
        {
            // Start fills in a Conditional from this object if none is assigned.
            targetConditional = GetComponent<Conditional>();
        }
    }
}
