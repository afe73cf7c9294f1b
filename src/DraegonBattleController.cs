/*
 * Runs a boss battle as a loop of timed attack phases. A coroutine started in Start repeatedly
 * schedules SelectNextPhase after phaseStartDelay and then waits for the phase timer.
 * SelectNextPhase builds the candidate list from three condition objects, ends the active phase
 * with its end actions, and starts a randomly chosen new phase through SetPhase. `_currentPhase`
 * and `_phaseActive` are the shared state read by the coroutine, the selector and EndCurrentPhase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DraegonBattleController : MonoBehaviour
{
    /// <summary>
    /// Switch to enable forced phase and change it in the inspector. Use this as a cheat to test different phases.
    /// </summary>
    public bool debugMode;
    public DraegonBattlePhase forcedPhase;

    public GameObject DeathAttackActions;
    public GameObject DeathAttackEndActions;
    public GameObject DeathAttackConditions;

    public GameObject DarkAttackActions;
    public GameObject DarkAttackEndActions;
    public GameObject DarkAttackConditions;

    public GameObject DestructionAttackActions;
    public GameObject DestructionAttackEndActions;
    public GameObject DestructionAttackConditions;

    public DraegonBattlePhase currentPhase { get { return _currentPhase; } }
    private DraegonBattlePhase _currentPhase;
    /// <summary>
    /// True from SetPhase until EndCurrentPhase. End actions run only while it is set.
    /// </summary>
    private bool _phaseActive = false;

    public float deathPhaseTimer = 5.0f;
    public float darkPhaseTimer = 5.0f;
    public float destructionPhaseTimer = 5.0f;
    public float phaseStartDelay = 3.0f;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(SwitchPhaseCoroutine());
    }

    void SelectNextPhase()
    {
        // A phase becomes a candidate only when the conditions on its condition object pass.
        List<DraegonBattlePhase> candidates = new List<DraegonBattlePhase>();
        if(Conditional.CheckConditionsOnGameObject(DeathAttackConditions))
        {
            candidates.Add(DraegonBattlePhase.Death);
        }
        if (Conditional.CheckConditionsOnGameObject(DarkAttackConditions))
        {
            candidates.Add(DraegonBattlePhase.Darkness);
        }
        if (Conditional.CheckConditionsOnGameObject(DestructionAttackConditions))
        {
            candidates.Add(DraegonBattlePhase.Destruction);
        }

        // The running phase is dropped only when another candidate exists. For example, with Death
        // running and Death and Darkness both allowed, only Darkness remains. When Death is the
        // sole candidate, it repeats.
        if(_phaseActive && candidates.Count > 1)
        {
            candidates.Remove(_currentPhase);
        }

        // The old phase's end actions run before the new phase's start actions. This happens even
        // when no candidate is found, which leaves no phase active.
        if (_phaseActive)
        {
            EndCurrentPhase();
        }

        if(candidates.Count > 0)
        {
            DraegonBattlePhase newPhase = candidates[Random.Range(0, candidates.Count)];

            // The forced phase replaces the random pick only when at least one candidate passed
            // its conditions.
            if (debugMode)
            {
                newPhase = forcedPhase;
            }

            SetPhase(newPhase);
        }
    }

    void StartDestructionPhase()
    {
        DestructionAttackActions.RunActions();
    }

    void StartDarkPhase()
    {
        DarkAttackActions.RunActions();
    }

    void StartDeathPhase()
    {
       DeathAttackActions.RunActions();
    }

    /// <summary>
    /// The timer is read from `_currentPhase` at the moment the loop iterates. The scheduled
    /// SelectNextPhase has not run yet at that point, so the wait uses the phase that was current
    /// before the switch.
    /// </summary>
    IEnumerator SwitchPhaseCoroutine()
    {
        // If `_currentPhase` matches no case, the value from the previous iteration is kept. That
        // value starts at zero.
        float waitSeconds = 0.0f;

        while(true)
        {
            Invoke("SelectNextPhase", phaseStartDelay); //Flare VFX needs time to play before attack begins

            switch (_currentPhase)
            {
                case DraegonBattlePhase.Death:
                    waitSeconds = deathPhaseTimer;
                    break;
                case DraegonBattlePhase.Darkness:
                    waitSeconds = darkPhaseTimer;
                    break;
                case DraegonBattlePhase.Destruction:
                    waitSeconds = destructionPhaseTimer;
                        break;
            }

            yield return new WaitForSeconds(waitSeconds);
        }
    }

    /// <summary>
    /// Can be called from outside to stop the current attack. The active flag is cleared even when
    /// no phase was active.
    /// </summary>
    public void EndCurrentPhase()
    {
        if (_phaseActive)
        {
            switch (_currentPhase)
            {
                case DraegonBattlePhase.Death:
                    DeathAttackEndActions.RunActions();
                    break;
                case DraegonBattlePhase.Darkness:
                    DarkAttackEndActions.RunActions();
                    break;
                case DraegonBattlePhase.Destruction:
                    DestructionAttackEndActions.RunActions();
                    break;
                default:
                    break;
            }
        }

        _phaseActive = false;
    }

    void SetPhase(DraegonBattlePhase newPhase)
    {
        // State is set before the start actions run, so anything those actions read through
        // currentPhase already sees the new phase.
        _phaseActive = true;
        _currentPhase = newPhase;

        switch (newPhase)
        {
            case DraegonBattlePhase.Death:
                StartDeathPhase();
                break;
            case DraegonBattlePhase.Darkness:
                StartDarkPhase();
                break;
            case DraegonBattlePhase.Destruction:
                StartDestructionPhase();
                break;
            default:
                break;
        }
    }
}
