/*
 * Runs a melee swing as an animated handheld action that costs stamina. Damage-period events from
 * the player's hand animation arm and disarm the CastColliders gathered under the parent at Start.
 * The first cast hit disarms them and builds a modified copy of the hit message through modifiers,
 * strength scaling and crit rolls. It then raises swingHitEvent, notifies the trigger master and
 * the struck object, and plays surface and AI sounds. Starting without stamina, interrupting,
 * stopping, hitting and, while a player exists, destroying each remove the damage-period handler
 * from the player's event catcher.
 */
#pragma warning disable 0649

using System;
using UnityEngine;
public class HandheldSwingAnimation : AnimatedHandheldAction
{
    public AudioClip audioClip;
    
    public float staminaCost;
    public HitMessage hitMessage;

    public bool bounceOff = true;

	public float collisionStartTime;
	public float collisionEndTime;

	public string descriptionPrefix;

    private CastCollider[] _colliders;

    /// <summary>
    /// Loudness passed to AIHearing when a swing lands.
    /// </summary>
    private float _soundOnHitVolume = 10;

    public event Action<RaycastHit, HitMessage> swingHitEvent;

    protected override void OnStartAction()
    {
        // When UseStamina reports failure, the action ends at once and the colliders never arm.
        if (Player.combatStaminaController.UseStamina(staminaCost))
        {
            base.OnStartAction();
        }
        else
        {
            Player.instance.handAnimationEventCatcher.damagePeriodEvent -= OnAnimationDamagePeriodChange;
            ActionStopped();
        }
    }

    protected override void OnInterruptAction()
    {
        base.OnInterruptAction();

        Player.instance.handAnimationEventCatcher.damagePeriodEvent -= OnAnimationDamagePeriodChange;

        // Cancels any pending Invoke calls on this component before the colliders are disarmed.
        base.CancelInvoke();
        DisableColliders();
	}

    public void OnCastCollision(RaycastHit hit)
    {
        HitableSurface hitableSurface = hit.transform.GetComponent<HitableSurface>();

        // Disarming first and then removing the damage-period handler limits one swing to one hit,
        // because a later damage period in the same swing can no longer re-arm the colliders.
        DisableColliders();

        Player.instance.handAnimationEventCatcher.damagePeriodEvent -= OnAnimationDamagePeriodChange;

        hitMessage.point = hit.point;

        HitMessage modifiedHitMessage = hitMessage.Copy();

        // ConditionalHitMessageModifiers require a RaycastHit, so
        // it doesn't make sense to run them with animation events
        var conditionalModifiers = GetComponents<ConditionalHitMessageModifier>();
        if (conditionalModifiers != null)
        {
            for (int i = 0; i < conditionalModifiers.Length; ++i)
            {
                conditionalModifiers[i].Run(modifiedHitMessage, hit);
            }
        }

        // Modifiers on the parent's immediate children run after the conditional ones and before
        // those on this object's own immediate children.
        var modifiers = transform.parent.GetComponentsInImmediateChildren<HitMessageModifier>();
        if (modifiers != null)
        {
            for (int i = 0; i < modifiers.Length; ++i)
            {
                modifiers[i].ModifyHitMessage(modifiedHitMessage);
            }
        }

        modifiers = transform.GetComponentsInImmediateChildren<HitMessageModifier>();
        if (modifiers != null)
        {
            for (int i = 0; i < modifiers.Length; ++i)
            {
                modifiers[i].ModifyHitMessage(modifiedHitMessage);
            }
        }
		
		// Negative strength is clamped so the scale never drops below 1; strength 50 gives
		// (50/100)+1 = 1.5 times physical power.
		float strength = Player.unitStats.GetStat(UnitStat.Strength);
		if (strength < 0)
			strength = 0;
		
		modifiedHitMessage.ScalePhysicalPowers((strength / 100) + 1);
		modifiedHitMessage.RandomizeAndCrit(Player.unitStats.GetStat(UnitStat.CritChance), Player.unitStats.GetStat(UnitStat.CritMultiplier));
		
        // Marks the player as the source of the hit for every receiver that follows.
        modifiedHitMessage.transform = Framework.playerTransform;

        if (swingHitEvent != null)
        {
            swingHitEvent(hit, modifiedHitMessage);
        }

        Effect.TransferChildEffects(transform.parent, hit.transform);

        // send a message to the trigger master that the player has dealt damage
        if (TriggerMaster.instance)
        {
            TriggerMaster.instance.ActivateTrigger(StandardTrigger.PlayerDealtDamage.ToString(), modifiedHitMessage);
        }

        hit.transform.SendMessage("OnHit", modifiedHitMessage, SendMessageOptions.DontRequireReceiver);

        // With bounceOff set, the swing animation stops at the first hit instead of playing
        // through.
        if (bounceOff)
        {
            StopAnimation();
        }

        SurfaceType surfaceType = SurfaceType.Default;
        if (hitableSurface)
        {
            surfaceType = hitableSurface.type;
        }

        // Looked up at the hit, in the player's hand: an item loaded from a save starts before it is
        // put in the inventory, with no player above it yet.
        transform.GetComponentInAncestors<SurfaceHitSound>().Play(surfaceType);

        AIHearing.MakeSound(transform, _soundOnHitVolume);
    }

    protected override void OnStopAction()
    {
        base.OnStopAction();

        Player.instance.handAnimationEventCatcher.damagePeriodEvent -= OnAnimationDamagePeriodChange;
    }

    protected override void Start()
    {
        base.Start();

        // Gathers every CastCollider under the parent, not just those on this object; colliders
        // added after Start are never armed.
        _colliders = transform.parent.GetComponentsInChildren<CastCollider>();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        if (Player.instance != null)
        {
            Player.instance.handAnimationEventCatcher.damagePeriodEvent -= OnAnimationDamagePeriodChange;
        }
    }

    protected override void OnAnimationDamagePeriodChange(bool isDamagePeriod)
    {
        base.OnAnimationDamagePeriodChange(isDamagePeriod);

        if (isDamagePeriod)
        {
            EnableColliders();
        }
        else
        {
            DisableColliders();
        }
    }   
	
	protected override bool CheckInternalConditions (object conditionalComponent)
	{
		// The action is allowed only when the base conditions hold and the player has enough
		// stamina for staminaCost.
		if (base.CheckInternalConditions (conditionalComponent) && Player.combatStaminaController.HaveEnoughStamina(staminaCost)) {
			return true;
		}
		
		return false;
	}

    private void OnSwingHit(RaycastHit hit, HitMessage hitMessage)
    {
        MonoBehaviour.print("transferring effects");
        Effect.Transfer(transform.parent, hit.transform);
    }

    private void EnableColliders()
    {
        if (audioClip && this.gameObject.GetComponent<AudioSource>())
        {
            AudioSource sound = this.gameObject.GetComponent<AudioSource>();

            sound.clip = audioClip;
            sound.Play();
        }

        for (int i = 0; i < _colliders.Length; ++i)
        {
            // Each collider reports its hits back to OnCastCollision.
            _colliders[i].EnableCollider(OnCastCollision);
        }
    }

    private void DisableColliders()
    {
        for (int i = 0; i < _colliders.Length; ++i)
        {
            _colliders[i].DisableCollider();
        }
    }

    public override string description
    {
        get
        {
            // Clip length is shown in frames at 60 per second, so a 0.75 s clip reads "45 delay".
            int numDelayFrames = Mathf.RoundToInt(clip.length * 60.0f);

			string description = "\n" + descriptionPrefix + " " + hitMessage.description + " " + numDelayFrames + " delay ";

            if (staminaCost > 0)
            {
                description += " (" + staminaCost + " Stamina)";
            }

            return description;
        }
    }
}
