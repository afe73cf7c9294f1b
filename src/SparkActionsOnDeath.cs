using UnityEngine;

/// <summary>
/// Sparks when a game unit dies, either just before or at the death event. It uses the given unit
/// or searches up from this object.
/// </summary>
public class SparkActionsOnDeath : ActionSparker
{
    [Tooltip("Will search for component in parents if left blank.")]
    public GameUnit targetGameUnit;

    public bool sparkJustBeforeDeath;

    protected override void Start()
    {
        base.Start();

        // GetComponentInParent checks this object first and then its parents.
        if (!targetGameUnit)
            targetGameUnit = GetComponentInParent<GameUnit>();

        if (targetGameUnit)
        {
            if (sparkJustBeforeDeath)
                targetGameUnit.preDeathEvent += OnDeath;
            else
                targetGameUnit.deathEvent += OnDeath;
        }
    }

    void OnDeath()
    {
        SparkAction();
    }

    protected override void OnDestroy()
    {
        // Both events are cleared because only one was subscribed; removing a handler that was
        // never added changes nothing.
        if (targetGameUnit)
        {
            targetGameUnit.preDeathEvent -= OnDeath;
            targetGameUnit.deathEvent -= OnDeath;
        }
    }
}
