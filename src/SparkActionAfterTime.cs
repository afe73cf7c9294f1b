/*
 * Sparks actions once after a randomized delay from Start, optionally sparking immediately as well
 * and repeating after each new delay.
 */
using UnityEngine;

public class SparkActionAfterTime : ActionSparker
{
    public float time;
    public float variation;
    public bool repeat;
    public bool prewarm;

    protected override void Start()
    {
        base.Start();
        if (prewarm)
        {
            SparkAction();
        }

        // Scheduled by method name, so renaming SparkAndRepeat breaks the timer.
        Invoke("SparkAndRepeat", GetDuration());
    }

    void SparkAndRepeat()
    {
        SparkAction();
        if(repeat)
        {
            Invoke("SparkAndRepeat", GetDuration());
        }
    }

    float GetDuration()
    {
        float duration = time;
        if (variation > 0)
        {
            // The delay varies both ways. For example, time 10 and variation 2 give 8 to 12
            // seconds.
            duration += Random.Range(-variation, variation);
        }

        return duration;
    }
}
