using UnityEngine;

/// <summary>
/// Applies the chosen switch to whichever of alpha, interactable, raycast blocking and
/// ignore-parent flags are enabled; all enabled flags always receive the same on/off value.
/// </summary>
public class CanvasGroupAction:MonoBehaviour, IAction
{
    public CanvasGroup canvasGroup;     // target the canvas group
    public bool switchIgnoreParentGroups;   // a boolean to determine if parent groups should be ignored
    public SwitchType switchType = SwitchType.Toggle;   // a dropdown menu for types of switches
    public bool switchAlpha = true; // a boolean to determine if the alpha of the canvas group is switched
    public bool switchInteractable = true;  // a boolean to determine if the canvas group is interactable
    public bool switchBlocksRaycast = true; // a boolean to determine if the canvas group blocks rays
    public void DoAction(object o){
       // A missing reference is filled from this object once and then kept for later calls.
       if(canvasGroup == null){                     // if the canvas group is empty
            canvasGroup = GetComponent<CanvasGroup> ();     // reference the canvas group
        }
        if(canvasGroup != null){                        // otherwise, if the canvas group is not empty
            switch(switchType){                             // switch statement for switch types
                case SwitchType.On:                         // if on
                    SetCanvasGroupStates(true);             // toggle canvas group states = true
                    break;                                  // break
                case SwitchType.Off:                        // if off
                    SetCanvasGroupStates(false);            // toggle canvas group states = false
                    break;                                  // break
                case SwitchType.Toggle:                     // if toggle
                    // Toggle reads the current state from the first enabled flag, so mixed flag
                    // states flip as a group.
                    SetCanvasGroupStates(!currentState);    // toggle canvas groups
                    break;                                  // break
                default:                                    // if no switch specified
                    break;                                  // break
            }
        } else {                                        // otherwise if canvas group is missing
            Debug.LogError ("CanvasGroupAction requires canvas group reference : " + name, this);   // log an error
        }
    }
    // declare a state function
    void SetCanvasGroupStates(bool newState){
        if(switchAlpha){                                // if switch alpha = true
            canvasGroup.alpha = newState ? 1 : 0;       // alpha = 1 for true, 0 for false
        }
        if (switchInteractable){                        // if switch interactable = true
            canvasGroup.interactable = newState;        // set interactable to true or false
        }
        if (switchBlocksRaycast){                       // if switch raycast = true
            canvasGroup.blocksRaycasts = newState;      // set raycasts to true or false
        }
        if (switchIgnoreParentGroups){                  // if ignore parent groups is true
            canvasGroup.ignoreParentGroups = newState;  // set ignore parent groups to true or false
        }
    }
    // declare the current state of the canvas group
    bool currentState{
        // Priority is interactable, then raycast blocking, then alpha; ignoreParentGroups is never
        // read, so with only that flag enabled the state comes from alpha.
        get{
            if(switchInteractable){                     // if switching the interactable state
                return canvasGroup.interactable;        // return whether the interactable is enabled
            }
            if(switchBlocksRaycast){                    // if switching raycast state
                return canvasGroup.blocksRaycasts;      // return whether the raycasts are enabled
            }
            // Any alpha above zero counts as on, e.g. 0.2 reads as on and toggles to alpha 0.
            return canvasGroup.alpha > 0 ? true : false; // otherwise, if alpha != 0, return true. else return false
        }
    }
}
