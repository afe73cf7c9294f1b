/*
 * A singleton target frame that shows the current target's name and health. It subscribes to the
 * target's health changes and moves that subscription whenever the target changes. A lock flag and
 * a timestamp feed a coroutine that clears an unlocked target once loseTargetSeconds have passed
 * since the last lock refresh. Clearing hides the frame, and loading a save clears it too.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class PlayerTarget : StatBarController {
    public Text nameLabel;
    public CanvasGroup TargetCanvasGroup;
    public static PlayerTarget instance;
    bool _targetLocked;
    /// <summary>
    /// Refreshed on locking and whenever the target switches away from a previous one.
    /// </summary>
    float _lastLockedTargetTime;
    GameUnit _target;
    public float loseTargetSeconds = 1.5f;

    public event Action <GameUnit> targetChangedEvent;

    bool targetLocked {
        get { return _targetLocked; }
        set {
            if (value) {
                ResetLockTime();
            }
            _targetLocked = value;
        }
    }

    public GameUnit target {
        get { return _target; }
        set {
            // A null target hides the frame and drops the lock, even when the target was already
            // null.
            if (value==null)
            {
                SetUIVisibility(false);
                targetLocked = false;
            }
            if (value != _target) {
                if (_target) {
                    // Uses the static instance's handler, so the delegate removed is the same one
                    // that was added for this target.
                    _target.unitStats.RemovePostChangeObserver(UnitStat.Health, instance.SetHealthBar);
                    ResetLockTime();
                }
                if (value) {
                    value.unitStats.AddPostChangeObserver(UnitStat.Health, instance.SetHealthBar);
                }
                _target = value;
                // OnTargetChange updates and shows the frame only for a non-null target.
                OnTargetChange();
                if (targetChangedEvent != null) {
                    targetChangedEvent(_target);
                }
            }
        }
    }

    public void Refresh()
    {
        
        OnTargetChange();
    }

    public void LockTarget(GameUnit newTarget) {
        // The lock is set before assigning, so the timer starts from a fresh timestamp.
        targetLocked = true;
        target = newTarget;
    }

    public void UnlockTarget(GameUnit oldTarget) {
        // The lock is released only when the given unit is still the target, so a late unlock from
        // an earlier target is ignored.
        if (oldTarget == _target) {
            targetLocked = false;
        }
    }

    public void ClearTarget() {
        target = null;
    }

    void Awake() {
        // The instance is set in Awake, so it exists before any Start uses it.
        instance = this;
    }

    public override void Start() {
        base.Start();
        SaveMaster.instance.loadEvent += ClearTarget;
        StartCoroutine(LoseTargetTimer());
        instance.InitSlider();
    }

    void ResetLockTime() {
        _lastLockedTargetTime = Time.time;
    }

    void OnTargetChange() {
        if (_target) {
            instance.nameLabel.text = _target.unitName;
            instance.SetHealthBar(0,_target.unitStats.GetStat(UnitStat.Health));
            instance.TargetCanvasGroup.alpha = 1;
            instance.InitSlider();
        }
        
    }

    IEnumerator LoseTargetTimer() {
        while (true) {
            // This is checked once a second, so with loseTargetSeconds at 1.5 the target clears
            // between 1.5 and 2.5 seconds after the last lock refresh.
            if (!targetLocked && Time.time >= _lastLockedTargetTime + loseTargetSeconds) {
                target = null;
            }
            yield return new WaitForSeconds(1);
        }
    }

    void SetHealthBar(float oldHealth,float health) {
        if (_target)
        {
            var unitStats = _target.unitStats;
            var maxHealth = unitStats.GetStat(UnitStat.MaxHealth);
            // A zero max health shows an empty bar rather than dividing by zero.
            if (maxHealth != 0)
            {
                SetSliderValue(health / maxHealth);
            }
            else
            {
                SetSliderValue(0);
            }
        }
    }

    void SetUIVisibility(bool newState)
    {
        instance.TargetCanvasGroup.alpha = newState ? 1 : 0;
    }
}
