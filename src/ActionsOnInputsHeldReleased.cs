/*
 * Runs one set of actions when any of the listed inputs first becomes held and another set when
 * none of them is held any more. Each frame it compares the current held state with the state
 * stored on the previous frame, so each press or release fires only once.
 */
using UnityEngine;

public class ActionsOnInputsHeldReleased : MonoBehaviour
{
    [Tooltip("One of these must be held. Does not account for context or multi-key combos.")]
    public InputName[] inputs;
    public GameObject pressedActions;
    public GameObject releasedActions;

    /// <summary>
    /// Held state from the previous frame. It is updated every frame even when an action object is
    /// unassigned, so edge detection stays in step.
    /// </summary>
    bool _isOneButtonHeld;

    void Update()
    {
        // With an empty inputs array this stays false, so only release transitions can ever be
        // seen.
        bool isOneButtonHeld = false;
        foreach(InputName name in inputs)
        {
            if (SaltInputManager.instance.GetButton(name))
            {
                isOneButtonHeld = true;
                break;
            }
        }

        if(pressedActions != null 
            && isOneButtonHeld
            && !_isOneButtonHeld)
        {
            pressedActions.RunActions();
        }
        else if (releasedActions != null
            && !isOneButtonHeld
            && _isOneButtonHeld)
        {
            releasedActions.RunActions();
        }

        _isOneButtonHeld = isOneButtonHeld;
    }
}
