using System.Collections;
using UnityEngine;

/// <summary>
/// An effect that, once applied, calls OnTick every tickLength seconds and removes itself after
/// duration seconds. Both are read when it is applied, after any EffectModifier has changed them.
/// </summary>
public abstract class DurationEffect : Effect
{
    // properties

    [Tooltip("Seconds until the effect removes itself; 0 or less lasts until removed.")]
    public float duration;
    [Tooltip("Seconds between ticks; 0 or less never ticks.")]
    public float tickLength;

    /// <summary>
    /// Seconds since the previous tick (or since applying, on the first tick).
    /// </summary>
    protected float deltaTickTime;

    // fields

    private Coroutine _durationCoroutine;

    // functions

    public override void Apply()
    {
        bool wasApplied = isApplied;
        base.Apply();
        if (!wasApplied && isApplied)
        {
            _durationCoroutine = StartCoroutine(DurationCoroutine());
        }
    }

    public override void UnApply()
    {
        base.UnApply();
        // Stops the clock, so applying again later starts a fresh duration.
        if (!isApplied && _durationCoroutine != null)
        {
            StopCoroutine(_durationCoroutine);
            _durationCoroutine = null;
        }
    }

    /// <summary>
    /// Called every tickLength seconds while applied: floor(duration / tickLength) times in all
    /// when the duration is limited.
    /// </summary>
    protected virtual void OnTick()
    {
    }

    /// <summary>
    /// Ticks are timed from the moment of applying, so late frames do not push later ticks back.
    /// </summary>
    private IEnumerator DurationCoroutine()
    {
        float startTime = Time.time;
        float lastTickTime = startTime;
        if (tickLength > 0f)
        {
            int tickCount = duration > 0f ? Mathf.FloorToInt(duration / tickLength) : -1;
            for (int tick = 1; tickCount < 0 || tick <= tickCount; tick++)
            {
                yield return new WaitForSeconds(startTime + tick * tickLength - Time.time);
                deltaTickTime = Time.time - lastTickTime;
                lastTickTime = Time.time;
                OnTick();
            }
        }
        if (duration > 0f)
        {
            yield return new WaitForSeconds(startTime + duration - Time.time);
            Remove();
        }
    }
}
