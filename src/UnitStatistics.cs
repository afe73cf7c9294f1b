/*
 * Records the last time the unit's health dropped, by observing Health changes on the sibling
 * UnitStats.
 */
using UnityEngine;

[RequireComponent(typeof(UnitStats))]
public class UnitStatistics : MonoBehaviour {

    /// <summary>
    /// Negative infinity stands for never damaged until the first drop in health.
    /// </summary>
    float _lastDamgedTime = Mathf.NegativeInfinity;
    public float lastDamagedTime { get { return _lastDamgedTime; } }

    public void Start() {
        UnitStats stats = GetComponent<UnitStats>();
        stats.AddPostChangeObserver(UnitStat.Health, OnHealthChanged);
    }

    private void OnHealthChanged(float oldVal, float newVal) {
        if(newVal < oldVal) {
            _lastDamgedTime = Time.time;
        }
    }
}
