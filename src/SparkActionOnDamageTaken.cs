using UnityEngine;

/// <summary>
/// This object can spark actions when the unit takes damage.
/// </summary>
[RequireComponent(typeof(GameUnit))]
public class SparkActionOnDamageTaken : ActionSparker
{
    protected override void Start()
    {
        base.Start();
        // GameUnit is guaranteed by the RequireComponent attribute.
        GetComponent<GameUnit>().takeDamageEvent += OnDamageTaken;
    }

    void OnDamageTaken(float damage, HitMessage hit)
    {
        SparkAction();
    }
}
