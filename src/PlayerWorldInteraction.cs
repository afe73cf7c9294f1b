using System;
using UnityEngine;

/// <summary>
/// The player's reach into the world: the WorldInteractable under the centre of the view is the
/// target, shown by the centre reticle. Pressing Interact calls Interact on the target, and the
/// release calls InteractUp on that same object, even when the player has looked away meanwhile.
/// </summary>
public class PlayerWorldInteraction : MonoBehaviour
{
    public static PlayerWorldInteraction instance;

    /// <summary>
    /// Raised when the player starts an interaction that lasts, such as placing an object.
    /// </summary>
    public static event Action longInteractEvent;

    [Tooltip("How far from the camera the player reaches.")]
    public float interactDistance = 3f;

    WorldInteractable _target;
    WorldInteractable _interacting;

    public static void NotifyOfLongInteraction()
    {
        if (longInteractEvent != null)
        {
            longInteractEvent();
        }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        SaltInputManager.instance.defaultContext.Register(InputName.Interact, OnInteractInput);
    }

    void OnDestroy()
    {
        if (SaltInputManager.instance)
        {
            SaltInputManager.instance.defaultContext.Unregister(new InputCommand(InputName.Interact), OnInteractInput);
        }
    }

    void Update()
    {
        WorldInteractable target = FindTarget();
        if (target != _target)
        {
            _target = target;
            if (CenterReticleUI.instance)
            {
                if (target)
                {
                    CenterReticleUI.instance.SetReticleInteract();
                }
                else
                {
                    CenterReticleUI.instance.SetReticleDefault();
                }
            }
        }
    }

    /// <summary>
    /// The WorldInteractable on the collider the camera looks at, or on one of its ancestors.
    /// </summary>
    WorldInteractable FindTarget()
    {
        Camera cam = Framework.mainCamera;
        RaycastHit hit;
        if (cam && Physics.Raycast(cam.transform.position, cam.transform.forward, out hit, interactDistance, LayerMaskMaster.GetMask(LayerMaskType.PhysicalMinusPlayer)))
        {
            return hit.collider.GetComponentInAncestors<WorldInteractable>();
        }
        return null;
    }

    void OnInteractInput(InputData data)
    {
        if (data.pressType == InputPressType.Pressed)
        {
            if (_target)
            {
                _interacting = _target;
                if (CenterReticleUI.instance)
                {
                    CenterReticleUI.instance.SetInteractingTrue();
                }
                _interacting.Interact();
            }
        }
        else if (data.pressType == InputPressType.Released)
        {
            if (CenterReticleUI.instance)
            {
                CenterReticleUI.instance.SetInteractingFalse(data);
            }
            if (_interacting)
            {
                _interacting.InteractUp();
                _interacting = null;
            }
        }
    }
}
