/*
 * Adds inputContext to SaltInputManager while its UIElement is shown and removes it on hide. With
 * addContextOnFrameEnd set, the add waits until the end of the frame.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(UIElement))]
public class UIElementStateInputContext : MonoBehaviour {

    public InputContext inputContext;
    public bool addContextOnFrameEnd;

    /// <summary>
    /// Lets a hide in the same frame cancel a pending delayed add, because the coroutine checks
    /// this flag before adding.
    /// </summary>
    private bool _contextSetToAdd;

	// Use this for initialization
	void Start ()
    {
        GetComponent<UIElement>().stateChangedEvent += OnUIElementStateChange;
	}

    private void OnUIElementStateChange(UIElement element, bool newState)
    {
        if (newState)
        {
            if (addContextOnFrameEnd)
            {
                _contextSetToAdd = true;
                StartCoroutine(SetContextOnFrameEnd());
            }
            else
            {
                SaltInputManager.instance.AddContext(inputContext);
            }
        }
        else
        {
            _contextSetToAdd = false;

            SaltInputManager.instance.RemoveContext(inputContext);
        }
    }

    private IEnumerator SetContextOnFrameEnd()
    {
        yield return new WaitForEndOfFrame();

        // Cleared before adding, so one show adds the context once.
        if (_contextSetToAdd)
        {
            _contextSetToAdd = false;

            SaltInputManager.instance.AddContext(inputContext);
        }
    }
}
