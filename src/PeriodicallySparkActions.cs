/*
 * Sparks actions repeatedly at a randomized interval for as long as the coroutine runs. Each
 * enable restarts the loop, and prewarm adds an immediate spark at the start.
 */
using UnityEngine;
using System.Collections;

public class PeriodicallySparkActions : ActionSparker
{
    public float secondsInterval;
    public float variation;
    public bool prewarm;
    private Coroutine intervalRoutine;

    protected override void Start()
    {
        base.Start();
    }

    void OnEnable()
    {
        // Stops a loop still held from an earlier enable before a new one starts.
        if(intervalRoutine != null)
        {
            StopCoroutine(intervalRoutine);
        }
        intervalRoutine = StartCoroutine(IntervalCoroutine());
    }

    IEnumerator IntervalCoroutine()
    {
        if(prewarm)
        {
            SparkAction();
        }

        while(true)
        {
            // Only adds to the interval. For example, 5 and 2 give a wait between 5 and 7 seconds.
            float newInterval = secondsInterval + Random.Range(0.0f, variation);
            yield return new WaitForSeconds(newInterval);
            SparkAction();
        }
    }
}
