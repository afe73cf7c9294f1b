/*
 * Base behaviour for an item model held in the player's main hand or offhand. Activation snaps
 * that hand to onActivatePosition and onActivateRotation, then animates it toward the item's local
 * hand pose. Fire inputs are registered only when that animation completes and the model is still
 * activated. All registered inputs go through one handler that turns presses and releases into the
 * four virtual action hooks that subclasses override. Deactivation or destruction unregisters the
 * inputs and clears the activation flag.
 */
#pragma warning disable 0649

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HandheldModel : MonoBehaviour, IDescription
{
	public Vector3 onActivatePosition = new Vector3(0,-1,0);
	public Vector3 onActivateRotation = new Vector3(90,0,0);
	public HandType handType;
	/// <summary>
	/// Duration passed to both the move and the rotate calls on the hand animator during
	/// activation.
	/// </summary>
	private float activationSpeed = 0.5f;
	[HideInInspector]
	public Item item;
	public HandheldItem handheldItem;
	
	private bool _isActivated;

	private GhettoAnimator _handGhettoAnimator;

	/// <summary>
	/// Registration and unregistration loop over this same list, so any input added here is removed
	/// the same way.
	/// </summary>
	private readonly InputName[] inputNames = new InputName[] { InputName.Fire1, InputName.Fire2, InputName.Fire1Axis, InputName.Fire2Axis };

	/// <summary>
	/// The animator is fetched on first access, chosen by hand type. A zero localHandPosition on
	/// the handheld item is treated as unset and replaced by the player's default pose for that
	/// hand; this default is applied only during that first fetch.
	/// </summary>
	protected GhettoAnimator handGhettoAnimator {
		get {
            if (!_handGhettoAnimator)
            {
                if (handType == HandType.RightHand)
                {
                    _handGhettoAnimator = Player.GetHandGhettoAnimator();
                    if(handheldItem.localHandPosition == Vector3.zero)
                    {
                        handheldItem.localHandPosition = Player.instance.defaultHandPosition;
                    }
                }
                else
                {
                    _handGhettoAnimator = Player.GetOffhandGhettoAnimator();
                    if(handheldItem.localHandPosition == Vector3.zero)
                    {
                        handheldItem.localHandPosition = Player.instance.defaultOffhandPosition;
                    }
                }
            }

            return _handGhettoAnimator;
		}
	}

    public virtual void OnActivated()
    {
        _isActivated = true;

        PlayActivationAnimation();
    }

    public virtual void OnDeactivated()
    {
        UnregisterInputs();
        _isActivated = false;
    }

    public virtual void OnAction1Down()
    {
    }

    public virtual void OnAction1Up()
    {
    }

    public virtual void OnAction2Down()
    {
    }

    public virtual void OnAction2Up()
    {

    }

    #region ANIMATION

    public virtual void PlayActivationAnimation()
    {
        if (handType == HandType.RightHand)
        {
            // The hand jumps to the activation pose first, so the move below always starts from
            // the same place.
            Player.SetHandPosition(onActivatePosition);
            Player.SetHandRotation(onActivateRotation);
        }
        else
        {
            Player.SetOffhandPosition(onActivatePosition);
            Player.SetOffhandRotation(onActivateRotation);
        }

        // Only Move takes the completion callback; the rotation runs for the same duration with no
        // callback.
        handGhettoAnimator.Move(handheldItem.localHandPosition, activationSpeed, OnActivationAnimationComplete);
        handGhettoAnimator.Rotate(handheldItem.localHandRotation, activationSpeed);
    }

    public virtual void OnActivationAnimationComplete()
    {
        // Keeps inputs from being registered when the model was deactivated while the activation
        // animation was still running.
        if (_isActivated)
        {
            RegisterInputs();
        }
    }

    #endregion ANIMATION

    public virtual void RegisterInputs()
    {
        // Only the main hand takes fire inputs, so an offhand model's action hooks are not reached
        // through this path.
        if (handType == HandType.RightHand)
        {
            foreach (var inputName in inputNames)
            {
                SaltInputManager.instance.defaultContext.Register(new InputCommand(inputName), InputHandler);
            }
        }
    }

    public virtual void UnregisterInputs()
    {
        if (handType == HandType.RightHand)
        {
            foreach (var inputName in inputNames)
            {
                SaltInputManager.instance.defaultContext.Unregister(new InputCommand(inputName), InputHandler);
            }
        }
    }

    public virtual void ModifyHitMessages(IEnumerable<HitMessageComponent> components)
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnDestroy()
    {
        UnregisterInputs();
        OnDeactivated();
	}

	public virtual string description
	{
		get
		{ 
			return string.Empty;
		}
	}

    private void InputHandler(InputData data)
    {
        // The axis variants map to the same hooks as their buttons; press types other than Pressed
        // and Released are ignored.
        switch (data.command.inputName)
        {
            case InputName.Fire1:
                if (data.pressType == InputPressType.Pressed)
                {
                    OnAction1Down();
                }
                else if (data.pressType == InputPressType.Released)
                {
                    OnAction1Up();
                }
                break;

            case InputName.Fire2:
                if (data.pressType == InputPressType.Pressed)
                {
                    OnAction2Down();
                }
                else if (data.pressType == InputPressType.Released)
                {
                    OnAction2Up();
                }
                break;

            case InputName.Fire1Axis:
                if (data.pressType == InputPressType.Pressed)
                {
                    OnAction1Down();
                }
                else if (data.pressType == InputPressType.Released)
                {
                    OnAction1Up();
                }
                break;

            case InputName.Fire2Axis:
                if (data.pressType == InputPressType.Pressed)
                {
                    OnAction2Down();
                }
                else if (data.pressType == InputPressType.Released)
                {
                    OnAction2Up();
                }
                break;
        }
    }

    private float _fire1AxisLastVal;
    void OnFire1Axis(float axisVal)
    {
        if (axisVal > 0f && _fire1AxisLastVal == 0f)
        {
            OnAction1Down();
        }
        else if (axisVal == 0f && _fire1AxisLastVal > 0f)
        {
            OnAction1Up();
        }

        _fire1AxisLastVal = axisVal;
    }

    private float _fire2AxisLastVal;
    void OnFire2Axis(float axisVal)
    {
        if (axisVal > 0f && _fire2AxisLastVal == 0f)
        {
            OnAction2Down();
        }
        else if (axisVal == 0f && _fire2AxisLastVal > 0f)
        {
            OnAction2Up();
        }

        _fire2AxisLastVal = axisVal;
    }

    Transform IDescription.transform
    {
        get { return transform; }
    }
}
