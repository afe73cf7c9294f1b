using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A unit that can be hit and killed: hits arrive through its hitable surfaces (or OnHit), pass its
/// filters and modifiers, and lower Health in unitStats. It dies when Health reaches 0, however the
/// stat got there.
/// </summary>
[RequireComponent(typeof(UnitStats))]
public class GameUnit : MonoBehaviour {

    public string unitName;
    public List<string> tags = new List<string>();
    public UnitStats unitStats;

    [Tooltip("Filled in Start with the surfaces below this unit that belong to no nearer unit.")]
    public HitableSurface[] hitableSurfaces = new HitableSurface[0];

    [Tooltip("Every filter sees a hit before it lands; one returning false blocks the hit.")]
    public List<HitMessageFilter> hitMessageFilters = new List<HitMessageFilter>();

    /// <summary>
    /// Fires just before the unit is marked dead, while OnDeath has not run yet.
    /// </summary>
    public event Action preDeathEvent;
    public event Action deathEvent;
    /// <summary>
    /// The damage taken and the hit as filtered and modified.
    /// </summary>
    public event Action<float, HitMessage> takeDamageEvent;
    /// <summary>
    /// The hit as it arrives, before filters and modifiers.
    /// </summary>
    public event Action<HitMessage> rawDamageIncomingEvent;

    bool _isDead;

    public bool isDead {
        get { return _isDead; }
    }

    void Awake() {
        if (!unitStats) {
            unitStats = GetComponent<UnitStats>();
        }
        // Death follows the stat, so anything that sets Health to 0 kills the unit; Health rising
        // above 0 again (a reload) brings it back.
        unitStats.AddPostChangeObserver(UnitStat.Health, OnHealthChanged);
        OnAwake();
    }

    public virtual void Start() {
        List<HitableSurface> surfaces = new List<HitableSurface>();
        foreach (HitableSurface surface in GetComponentsInChildren<HitableSurface>()) {
            // Surfaces of a unit nested below this one stay with that unit.
            if (surface.GetComponentInAncestors<GameUnit>() == this) {
                surface.surfaceHit += OnGameUnitHit;
                surfaces.Add(surface);
            }
        }
        hitableSurfaces = surfaces.ToArray();
    }

    /// <summary>
    /// Sent by weapons to the object they struck. A HitableSurface on the same object already
    /// passes the hit on, so it is only taken here when there is none.
    /// </summary>
    public void OnHit(HitMessage hit) {
        if (!GetComponent<HitableSurface>()) {
            OnGameUnitHit(hit);
        }
    }

    /// <summary>
    /// Returns false when the unit is dead or a filter blocked the hit. Filters and modifiers work
    /// on a copy, so a shared hit template is never changed.
    /// </summary>
    public virtual bool OnGameUnitHit(HitMessage hit) {
        if (isDead) {
            return false;
        }
        if (rawDamageIncomingEvent != null) {
            rawDamageIncomingEvent(hit);
        }

        hit = hit.Copy();
        foreach (HitMessageFilter filter in hitMessageFilters.ToArray()) {
            if (filter && !filter.FilterHitMessage(hit)) {
                return false;
            }
        }
        foreach (HitMessageModifier modifier in transform.GetComponentsInImmediateChildren<HitMessageModifier>()) {
            modifier.ModifyHitMessage(hit);
        }

        float damage = hit.totalPower;
        unitStats.AugmentStat(UnitStat.Health, -damage);
        if (takeDamageEvent != null) {
            takeDamageEvent(damage, hit);
        }
        return true;
    }

    protected virtual void OnAwake() {
    }

    /// <summary>
    /// Runs after the unit is marked dead and its surfaces are switched off, before deathEvent.
    /// </summary>
    protected virtual void OnDeath() {
    }

    void OnHealthChanged(float oldHealth, float health) {
        if (health > 0) {
            _isDead = false;
        } else if (!_isDead) {
            Die();
        }
    }

    void Die() {
        if (preDeathEvent != null) {
            preDeathEvent();
        }
        _isDead = true;
        foreach (HitableSurface surface in hitableSurfaces) {
            if (surface) {
                surface.isActive = false;
            }
        }
        OnDeath();
        if (deathEvent != null) {
            deathEvent();
        }
        if (TriggerMaster.instance) {
            TriggerMaster.instance.ActivateTrigger(StandardTrigger.GameUnitDied.ToString(), this);
        }
    }
}
