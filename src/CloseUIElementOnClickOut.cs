/*
 * Hides a UI element when the player clicks outside the UI while the element is shown. A
 * state-change listener starts a per-frame coroutine when the element turns on and stops it when
 * it turns off. The coroutine hides the element on a left or right mouse press that is not over
 * any UI object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[RequireComponent(typeof(UIElement))]
public class CloseUIElementOnClickOut : MonoBehaviour
{
    UIElement element;
    /// <summary>
    /// Handle to the running check, kept so it can be stopped when the element turns off.
    /// </summary>
    Coroutine clickChecker;

	// Use this for initialization
	void Start ()
    {
        element = GetComponent<UIElement>();
        element.stateChangedEvent += element_stateChangedEvent;
	}

    void element_stateChangedEvent(UIElement element, bool newState)
    {
        if (newState)
        {
            clickChecker = StartCoroutine(ClickCheckerCoroutine());
        }
        else if (clickChecker != null)
        {
            StopCoroutine(clickChecker);
            clickChecker = null;
        }
    }
    
    IEnumerator ClickCheckerCoroutine()
    {
        while (true)
        {
            if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
            {
                // Presses over any UI object, including this element and its children, do not
                // close it.
                if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
                {
                    print("closing because of click out");
                    element.Hide();
                }
            }

            // Waits one frame, so the mouse state is checked once per frame.
            yield return null;
        }
    }
}
