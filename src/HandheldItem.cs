/*
 * Links an inventory item to its visible held model. Activation reparents the model to the
 * player's main hand or off hand according to handType, resets its local pose, shows renderers,
 * lights and audio, and broadcasts OnActivated through the model. Deactivation moves it back under
 * this object, hides it and broadcasts OnDeactivated. activationStateChangedEvent reports each
 * visibility change. While equipped, the description is built from the model's immediate children.
 */
using UnityEngine;

public class HandheldItem : MonoBehaviour, IActivatableModel, IDescription {
	public HandType handType;
	public Transform model;
	public Transform rendererTransform;
	[HideInInspector]
    public Renderer[] modelRenderers;
	
	public Vector3 localHandPosition = Vector3.zero;
	public Vector3 localHandRotation = new Vector3(43, 0, 0);
	
	public AudioSource[] audioSources;

	void Awake () {
	    // Renderers are cached once from this object's hierarchy. Renderers added later are not
	    // toggled by SetRendererStates.
	    modelRenderers = transform.GetComponentsInChildrenRursively<Renderer>();
		var itemable = model.GetComponent<HandheldModel>();
		if (itemable) {
			// Gives the model's HandheldModel a reference back to this Item, which
			// HandheldDrinkable uses to remove and destroy its item.
			itemable.item = GetComponent<Item>();
		}
	}
	
	void OnDestroy() {
		// While equipped, the model sits under the player's hand rather than here, so it has to be
		// destroyed explicitly.
		if (model) {
			Destroy (model.gameObject);
		}
	}
	
	public void OnActivateItem () {
		if (handType == HandType.RightHand) {
			Player.SetHandPosition(localHandPosition);
			Player.SetHandRotation(localHandRotation);	
			model.parent = Player.GetHandTransform();
			model.transform.localPosition = Vector3.zero;
			model.transform.localRotation = Quaternion.identity;
			SetModelActivationState(true);
		} else {
			Player.SetOffhandPosition(localHandPosition);
			Player.SetOffhandRotation(localHandRotation);
			model.parent = Player.GetOffhandTransform();
			model.transform.localPosition = Vector3.zero;
			model.transform.localRotation = Quaternion.identity;
			SetModelActivationState(true);
		}
		
		
		// The broadcast reaches components such as HandheldActionController.OnActivated anywhere
		// in the model hierarchy. Objects with no receiver are ignored.
		model.BroadcastMessage("OnActivated", SendMessageOptions.DontRequireReceiver);
	}

    public event System.Action<bool> activationStateChangedEvent;

	public void OnDeactivateItem () {
		model.parent = transform;
		model.transform.localPosition = Vector3.zero;
		model.transform.localRotation = Quaternion.identity;
		
		SetModelActivationState(false);
		
		model.BroadcastMessage("OnDeactivated", SendMessageOptions.DontRequireReceiver);
	}


    public void SetModelActivationState(bool newState)
    {
        SetRendererStates(newState);
        foreach (var s in audioSources)
        {
            // Audio starts playing on each activation and stops on deactivation.
            if (newState)
            {
                s.Play();
            }
            else
            {
                s.Stop();
            }
        }
        if (activationStateChangedEvent != null)
        {
            activationStateChangedEvent(newState);
        }
    }

	void SetRendererStates(bool newState) {
		if (rendererTransform) {
			rendererTransform.gameObject.SetActive(newState);
		}
		if (modelRenderers != null)
        {
		    foreach (var r in modelRenderers)
		    {
		        r.enabled = newState;
		    }
        }

		// Lights are looked up on every call rather than cached, unlike the renderers.
		Light[] lights = model.GetComponentsInChildren<Light>();
		foreach (var l in lights)
		{
		    l.enabled = newState;
		}
	}

    public string description
    {
        get 
        {
            // The model is under this transform only while unequipped, so an unheld item has a
            // null description.
            if (model.parent != transform)
            {
                var text = string.Empty;
                var descriptions = model.gameObject.GetInterfacesInImmediateChildren<IDescription>();
                foreach (var d in descriptions)
                {
                    text += d.description;
                }
                return text;
            }
            return null;
        }
    }

    Transform IDescription.transform
    {
        get { return transform; }
    }
}
