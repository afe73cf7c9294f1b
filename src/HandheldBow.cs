/*
 * Runs a handheld bow through a notch, aim, draw and release cycle. After the equip animation,
 * NotchArrow spawns an arrow from the Arrow-tagged item in the active container and animates it
 * from the quiver onto the string; only then is _notched set. Action2 aims, with OnBowAimed
 * setting aimed when the hand arrives, and action1 aims and draws. Releasing action1 while aimed,
 * drawing and notched fires the arrow and notches the next one. Aiming also slows controller look,
 * disables sprint and switches camera idle motion, and all of this is undone when aiming stops.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class HandheldBow : HandheldModel {

    /// <summary>
    /// Local position, relative to the bow, where each new arrow appears before sliding onto the
    /// string.
    /// </summary>
    public Vector3 arrowQuiverLocation = new Vector3(0.3f, 1, -0.5f);

    public float aimSpeed = 1;
    public float baseArrowSpeed = 100;
    public float drawSpeed = 1;

    public float loudness = 10;

    public float arrowHitMultiplier = 1;
    public Vector3 aimingPosition;
    public Vector3 aimingRotation;

    /// <summary>
    /// The arrow lies along the line from the notch point toward the rest point.
    /// </summary>
    public Transform arrowNotchPoint;
    public Transform arrowRestPoint;

    Vector3 _defaultPosition;
    Vector3 _defaultRotation;

    Transform _arrowTransform;

    /// <summary>
    /// Inventory item the current arrow came from; one unit of it is removed on release.
    /// </summary>
    Item _arrowItem;

    Arrow _arrowScript;

    public AudioClip stringDrawSound;
    public AudioClip stringReleaseSound;

    public HitMessage arrowHitMessageAddition;

    float drawStartTime;
    /// <summary>
    /// Held-button flags let a finished notch animation replay an action1 press, and keep the bow
    /// raised after a shot while action2 is still held.
    /// </summary>
    bool _action1Down;
    bool _action2Down;

    bool _aiming;
    bool aiming
    {
        get
        {
            return _aiming;
        }
        set
        {
            // The early return for an unchanged value keeps the sensitivity change from being
            // applied twice, or restored without first being applied.
            if (_aiming == value)
                return;
            _aiming = value;

            if (HandAnimator.instance && Player.instance)
            {
                if (_aiming)
                {
                    HandAnimator.bob = false;
                    Player.instance.cameraAnimator.SetBool("IdleMovement", true);
                }
                else
                {
                    HandAnimator.bob = true;
                    Player.instance.cameraAnimator.SetBool("IdleMovement", false);
                }
            }

            if (PlayerMovement.instance)
            {
                if (value)
                {
                    if (ControllerMaster.instance)
                    {
                        // Example: look speed 10 with scalar 0.55 stores 5.5 and leaves 4.5;
                        // leaving aim adds the stored 5.5 back and restores 10.
                        Vector2 speedMod;
                        speedMod.x = ControllerMaster.instance.xJoystickLook.speed * controllerSensitivityScalar;
                        speedMod.y = ControllerMaster.instance.yJoystickLook.speed * controllerSensitivityScalar;

                        _controllerSensitivityChange = speedMod;

                        ControllerMaster.instance.xJoystickLook.speed -= speedMod.x;
                        ControllerMaster.instance.yJoystickLook.speed -= speedMod.y;
                    }

                    PlayerMovement.sprintEnabled = false;
                }
                else
                {
                    if (ControllerMaster.instance)
                    {
                        ControllerMaster.instance.xJoystickLook.speed += _controllerSensitivityChange.x;
                        ControllerMaster.instance.yJoystickLook.speed += _controllerSensitivityChange.y;

                        _controllerSensitivityChange = Vector2.zero;
                    }

                    PlayerMovement.sprintEnabled = true;
                }
            }
        }
    }

    bool _aimed;
    bool aimed
    {
        get
        {
            return _aimed;
        }
        set
        {
            _aimed = value;
        }
    }

    float controllerSensitivityScalar = 0.55f;
    Vector2 _controllerSensitivityChange = Vector2.zero;

    bool _drawing;
    bool _notched;

    /// <summary>
    /// Chance that effects on the bow itself also pass to a fired arrow; effects on the arrow item
    /// always pass.
    /// </summary>
    [Range(0f, 1f)]
    public float effectTransferChance = 0f;

    public override void OnActivated()
    {
        base.OnActivated();

        // Re-notches when the arrow item changes; OnDeactivated unsubscribes to match, so handlers
        // do not pile up across re-equips.
        Inventory.instance.activeItemContainer.updateContainerEvent += OnUpdateInventoryActiveItems;

        _action1Down = false;
        _action2Down = false;
        _notched = false;

        aiming = false;
        _drawing = false;
        aimed = false;
    }

    public override void OnDeactivated()
    {
        base.OnDeactivated();

        aiming = false;
        aimed = false;

        // Destroys any arrow still on the string or still moving onto it.
        RemoveArrow();

        Inventory.instance.activeItemContainer.updateContainerEvent -= OnUpdateInventoryActiveItems;
    }

    public override void OnActivationAnimationComplete()
    {
        base.OnActivationAnimationComplete();

        NotchArrow();
    }

    public override void OnAction1Down()
    {
        _action1Down = true;

        // With no notched arrow the press is only recorded; DoneAnimatingArrow replays it once the
        // arrow arrives.
        if (_notched)
        {
            AimBow();
        }
        // AimBow has just set aiming, so with an arrow notched, drawing starts on the same press.
        if (aiming && _notched)
        {
            DrawBow();
        }
    }

    public override void OnAction1Up()
    {
        _action1Down = false;

        // Fires only after the aim move has finished and drawing has begun; an early release just
        // lowers the bow.
        if (aimed && _drawing && _notched)
        {
            ReleaseArrow();
            NotchArrow();
        }

        if (!_action2Down)
        {
            StopAimingBow();
            StopDrawingBow();
        }
    }

    public override void OnAction2Down()
    {
        _action2Down = true;

        AimBow();
    }

    public override void OnAction2Up()
    {
        _action2Down = false;

        StopAimingBow();
        StopDrawingBow();
    }

    public void OnUpdateInventoryActiveItems()
    {
        // Only a different arrow item causes a swap; running out of arrows leaves the current
        // arrow in place.
        Item arrowItem = Inventory.instance.GetActiveItemContainer().GetItemWithTag(ItemTag.Arrow);

        if (arrowItem && arrowItem != _arrowItem)
        {
            RemoveArrow();
            NotchArrow();
        }
    }

    public void OnBowAimed()
    {
        aimed = true;
    }

    public override void ModifyHitMessages(System.Collections.Generic.IEnumerable<HitMessageComponent> components)
    {
        // Gathers extra hit components into the addition that is merged into each arrow's hit
        // message on release.
        arrowHitMessageAddition.AddRange(components);
    }

    public override string description
    {
        get
        {
            string modifyString = "\n" + arrowHitMultiplier + " DamageMultiplier";

            modifyString += "\n" + drawSpeed + " DrawSpeed";

            // Example: baseArrowSpeed 100 is shown as 1 ArrowSpeed.
            modifyString += "\n" + baseArrowSpeed / 100 + " ArrowSpeed";

            return modifyString;
        }
    }

    public override void Start()
    {
        base.Start();

        anim = GetComponent<Animator>();

        drawBowAnimID = Animator.StringToHash("DrawBow");

        // The notch and rest points are stored in the bow's local space, which matches the arrow
        // being parented to the bow while it animates.
        _baseNotchPoint = transform.InverseTransformPoint(arrowNotchPoint.position);
        _baseRestPoint = transform.InverseTransformPoint(arrowRestPoint.position);
    }

    void AimBow()
    {
        aiming = true;

        // OnBowAimed is passed as the move's callback; it sets aimed, which a release requires.
        handGhettoAnimator.Move(aimingPosition, aimSpeed, OnBowAimed);
        handGhettoAnimator.Rotate(aimingRotation, aimSpeed);
    }

    void StopAimingBow()
    {
        aiming = false;
        aimed = false;

        handGhettoAnimator.Move(handheldItem.localHandPosition, aimSpeed);
        handGhettoAnimator.Rotate(handheldItem.localHandRotation, aimSpeed);
    }



    void DrawBow()
    {
        PlayAudio(stringDrawSound);

        if (!aiming)
            return;

        _drawing = true;

        drawStartTime = Time.time;

        anim.SetBool(drawBowAnimID, true);
        // Animator speed follows drawSpeed, so larger values play the draw animation faster.
        anim.speed = drawSpeed;
    }


    void NotchArrow()
    {
        // Clears the previous arrow first, so at most one arrow object exists at a time.
        RemoveArrow();

        GameObject arrowPrefab;

        if (GetArrowPrefab(out arrowPrefab))
        {
            GameObject arrowGO = (GameObject) Instantiate(arrowPrefab);

            _arrowTransform = arrowGO.transform;

            _arrowTransform.parent = transform;

            _arrowScript = _arrowTransform.GetComponent<Arrow>();

            AnimateArrowToBow();
        }
    }

    void RemoveArrow()
    {
        if (_arrowTransform)
        {
            Destroy(_arrowTransform.gameObject);
            _arrowTransform = null;

            _notched = false;
        }
    }


    Vector3 _baseNotchPoint;
    Vector3 _baseRestPoint;
    void AnimateArrowToBow()
    {
        GhettoAnimator arrowGhettoAnimator = _arrowTransform.gameObject.AddComponent<GhettoAnimator>();

        _arrowTransform.localPosition = arrowQuiverLocation;

        _arrowTransform.localEulerAngles = new Vector3(-90, 0, 0);

        // Example: a rest point one unit ahead of the notch along Z gives forward (0,0,1), and the
        // arrow's centre ends halfLength ahead of the notch so its tail sits on the string.
        Vector3 notchForward = (_baseRestPoint - _baseNotchPoint).normalized;

        Quaternion lookRot = Quaternion.LookRotation(notchForward, transform.up);

        Vector3 position = _baseNotchPoint + notchForward * _arrowScript.halfLength;

        arrowGhettoAnimator.Move(position, 0.5f, DoneAnimatingArrow);

        arrowGhettoAnimator.Rotate(lookRot.eulerAngles, 0.5f);
    }

    /// <summary>
    /// Reached as the arrow move's callback; from here the arrow is notched and follows the string
    /// each frame.
    /// </summary>
    void DoneAnimatingArrow()
    {
        _notched = true;

        if (_action1Down)
            OnAction1Down();

        StartCoroutine("PositionArrow");
    }

    void ReleaseArrow()
    {
        StopDrawingBow();

        PlayAudio(stringReleaseSound);

        if (_arrowItem && _arrowTransform)
        {
            Effect.TransferChildEffectsWithoutApply<Effect>(_arrowItem.transform, _arrowTransform);

            // Example: a chance of 0.25 transfers bow effects when Random.value is at most 0.25;
            // at 0 the roll is skipped.
            if (effectTransferChance > 0 && Random.value <= effectTransferChance)
            {
                Effect.TransferChildEffectsWithoutApply<Effect>(transform, _arrowTransform);
            }

            Inventory.instance.RemoveItem(_arrowItem, 1);

            // Unparenting before adding the Rigidbody lets the arrow fly free of the bow.
            _arrowTransform.parent = null;



            Rigidbody body = _arrowTransform.gameObject.AddComponent<Rigidbody>();

            // Draw time is capped at one second: a 0.4 s draw with baseArrowSpeed 100 gives a
            // force of 40 along the arrow's forward, and any draw of 1 s or longer gives 100.
            float drawTime = Mathf.Clamp01(Time.time - drawStartTime);

            float arrowSpeed = drawTime * baseArrowSpeed;

            body.AddForce(_arrowTransform.forward * arrowSpeed);


            AIHearing.MakeSound(transform, loudness);

            // Bow additions are merged before scaling, so the draw scales them too; for example, a
            // multiplier of 1.5 with a 0.4 s draw scales powers by 0.6.
            _arrowScript.hitMessage += arrowHitMessageAddition;

            _arrowScript.hitMessage.ScalePowers(arrowHitMultiplier * drawTime);

            _arrowScript.hitMessage.RandomizeAndCrit( Player.unitStats.GetStat(UnitStat.CritChance), Player.unitStats.GetStat(UnitStat.CritMultiplier) );

            _arrowScript.hitMessage.transform = Player.instance.transform;

            _arrowScript.OnShoot();

            Player.instance.cameraAnimator.SetTrigger("SmallKickback");

            _arrowItem = null;

            _arrowTransform = null;

            _notched = false;

            // Stopped explicitly because NotchArrow follows at once and sets a new
            // _arrowTransform, which the old loop would otherwise pin to the string during its
            // quiver animation.
            StopCoroutine("PositionArrow");
        }
    }

    void StopDrawingBow()
    {
        StopAudio(stringDrawSound);

        _drawing = false;

        anim.SetBool(drawBowAnimID, false);
    }


    bool GetArrowPrefab(out GameObject prefab)
    {
        // Also records the source item in _arrowItem, which release and
        // OnUpdateInventoryActiveItems check against.
        _arrowItem = Inventory.instance.GetActiveItemContainer().GetItemWithTag(ItemTag.Arrow);

        if (_arrowItem)
        {
            PrefabReference prefRef = _arrowItem.GetComponent<PrefabReference>();

            if (prefRef)
            {
                GameObject prefabGO = prefRef.prefab;

                if (prefabGO)
                {
                    prefab = prefabGO;
                    return true;
                }
                else
                {
                    Debug.LogError(_arrowItem.name + " has arrow tag, but attached prefab reference is null");
                }
            }
            else
            {
                Debug.LogError(_arrowItem.name + " has arrow tag, but no prefab reference script referencing an arrow prefab");
            }
        }

        // Every failure path clears _arrowItem, so a later release does nothing.
        _arrowItem = null;
        prefab = null;
        return false;
    }

    IEnumerator PositionArrow()
    {
        while (_arrowTransform)
        {
            Vector3 direction = new Vector3();
            Vector3 pos = new Vector3();

            SetToNotchedArrowPosition(out pos, out direction);

            _arrowTransform.rotation = Quaternion.LookRotation(direction, transform.up);
            _arrowTransform.position = pos;

            yield return null;
        }
    }

    void SetToNotchedArrowPosition(out Vector3 pos, out Vector3 rot)
    {
        // Uses world positions, so the arrow tracks the notch point as the draw animation pulls it
        // back.
        rot = arrowRestPoint.position - arrowNotchPoint.position;
        rot.Normalize();

        pos = arrowNotchPoint.position + rot * _arrowScript.halfLength;
    }

    int drawBowAnimID;

    Animator anim;

    void PlayAudio(AudioClip clip)
    {
        // One AudioSource plays both clips, so starting one sound cuts off the other.
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().Play();
    }

    void StopAudio()
    {
        GetComponent<AudioSource>().Stop();
    }

    void StopAudio(AudioClip clip)
    {
        // Stops only when that clip is the one loaded, so stopping the draw sound leaves the
        // release sound playing.
        if (GetComponent<AudioSource>().clip == clip)
            StopAudio();
    }
}
