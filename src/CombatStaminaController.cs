/*
 * Manages a unit's combat stamina, which is held in its UnitStats: callers spend it through
 * UseStamina or UsePartialStamina, and Update regenerates it each frame toward the cached maximum.
 * Start caches the regen rate, maximum, recovery and exhaustion durations and observes their later
 * changes, so Start must run before any spending. Regeneration pauses for the recovery duration
 * after any spend or BlockRegen call, and for the exhaustion duration after stamina reaches zero
 * or below.
 */
using UnityEngine;

public class CombatStaminaController : MonoBehaviour
{
	public event System.Action staminaUsedEvent;
	
	protected UnitStats _unitStats;
	
	protected float _staminaRegenSpeed,
					_maxCombatStamina,
					_recoveryTime,
					_lastConsumeTime,
					_exhaustionTime,
					_lastExhaustionTime;
	
	/// <summary>
	/// All-or-nothing spend that succeeds only when the current value covers the cost. For example,
	/// 5 stamina against a cost of 8 returns false and changes nothing. A zero cost succeeds
	/// without restarting the regen delay.
	/// </summary>
	public bool UseStamina(float amount) {
		if(amount == 0) {
			return true;
		}
		
		if(HaveEnoughStamina(amount)) {
			_unitStats.AugmentStat(UnitStat.CombatStamina, -amount);
			OnStaminaUsed();
			return true;	
		}
		else return false;
	}
	
	/// <summary>
	/// Spends even when the cost exceeds what is left, so 3 minus 8 leaves -5. It refuses only when
	/// stamina is exactly zero.
	/// </summary>
	public bool UsePartialStamina(float amount) {
		if(amount == 0) {
			return true;
		}
		
		if(_unitStats.GetStat(UnitStat.CombatStamina) == 0) {
			return false;
		}
		
		_unitStats.AugmentStat(UnitStat.CombatStamina, -amount);
		OnStaminaUsed();
		return true;
	}
	
	public bool HaveEnoughStamina(float amount) {
		if(_unitStats.GetStat(UnitStat.CombatStamina) >= amount) {
			return true;	
		}
		else return false;
	}
	
	/// <summary>
	/// Restarts the recovery delay without spending anything.
	/// </summary>
	public void BlockRegen() {
		_lastConsumeTime = Time.time;
	}
	
	protected virtual void Start() {
		_unitStats = GetComponent<UnitStats>();
		_unitStats.AddPostChangeObserver(
			UnitStat.CombatStaminaRegenRate,
			OnRegenRateChange
		);
		_unitStats.AddPostChangeObserver(
			UnitStat.MaxCombatStamina,
			OnMaxStaminaChange
		);
		_unitStats.AddPostChangeObserver(
			UnitStat.CombatStaminaRecoveryDuration,
			OnRecoveryTimeChange
		);
		_unitStats.AddPostChangeObserver(
			UnitStat.CombatStaminaExhaustionDuration,
			OnExhaustionTimeChange
		);
		_unitStats.AddPostChangeObserver(
			UnitStat.CombatStamina,
			OnCombatStaminaChange
		);
		
		
		this._maxCombatStamina = _unitStats.GetStat(UnitStat.MaxCombatStamina);
		this._staminaRegenSpeed = _unitStats.GetStat(UnitStat.CombatStaminaRegenRate);
		this._recoveryTime = _unitStats.GetStat(UnitStat.CombatStaminaRecoveryDuration);
		this._exhaustionTime = _unitStats.GetStat(UnitStat.CombatStaminaExhaustionDuration);
	}
	
	protected virtual void Update() {
		float currentValue = _unitStats.GetStat(UnitStat.CombatStamina);
		// Regenerates only while below the maximum and after both the recovery and exhaustion
		// delays have passed, scaled by frame time.
		if(
			currentValue < _maxCombatStamina 
			&& Time.time > _lastConsumeTime + _recoveryTime
			&& Time.time > _lastExhaustionTime + _exhaustionTime
		) {
			_unitStats.AugmentStat(UnitStat.CombatStamina, _staminaRegenSpeed * Time.deltaTime);
		}
	}
	
	
	private void OnCombatStaminaChange(float oldValue, float newValue) {
		// Fires when stamina moves from zero or above to zero or below, such as from 2 to -1. This
		// starts the exhaustion delay checked in Update.
		if(newValue <= 0 && oldValue >= 0) {
			OnStaminaExhausted();
		}
	}
	
	private void OnRegenRateChange(float oldVal, float newVal) {
		this._staminaRegenSpeed = newVal;
	}
	
	private void OnMaxStaminaChange(float oldVal, float newVal) {
		this._maxCombatStamina = newVal;
	}
	
	private void OnRecoveryTimeChange(float oldVal, float newVal) {
		this._recoveryTime = newVal;
	}
	
	private void OnStaminaUsed() {
		_lastConsumeTime = Time.time;
		
		if(this.staminaUsedEvent != null) {
			staminaUsedEvent();
		}
		
	}
	
	private void OnStaminaExhausted() {
		_lastExhaustionTime = Time.time;
	}
	
	void OnExhaustionTimeChange(float oldVal, float newVal) {
		_exhaustionTime = newVal;
	}
}
