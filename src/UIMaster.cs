/*
 * A single shared component that keeps the EventSystem selection in line with the input mode. With
 * the mouse, each LateUpdate clears any selection not listed in selectableWithMouse. With a
 * gamepad, it restores defaultSelection when nothing is selected. Selection changes run in
 * coroutines at the end of the frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class UIMaster : MonoBehaviour
{
	public GameObject defaultSelection;
	public UIElement[] uiElements;
    public List<GameObject> selectableWithMouse;

	public static UIMaster instance;

	public void HideAllRegisteredElements()
	{
		foreach(var element in uiElements)
		{
			element.Hide();
		}
	}

	public static void SelectDefault()
	{
		// The static helpers need Awake to have set instance.
		instance.StartCoroutine(instance.ResetSelectionOnFrameEnd());
	}

    public static void ClearSelection()
    {
        instance.StartCoroutine(instance.ClearSelectionOnFrameEnd());
    }

	void Awake ()
	{
		instance = this;
	}

    void LateUpdate()
    {       
        if(!InputMode.usingGamepad)
        {
            if(selectableWithMouse != null)
            {
                // A null list skips this check, while an empty list clears every selection.
                if (!selectableWithMouse.Contains(EventSystem.current.currentSelectedGameObject))
                {
                    EventSystem.current.SetSelectedGameObject(null);
                }
            }
        }
        else
        {
            if(!EventSystem.current.alreadySelecting)
            {
                if (EventSystem.current.currentSelectedGameObject == null)
                {
                    // May start a coroutine on each frame while nothing is selected. The coroutine
                    // checks again before selecting.
                    StartCoroutine(ResetSelectionOnFrameEndIfNull());
                }
            }            
        }  
    }

	private IEnumerator ResetSelectionOnFrameEnd()
	{
		yield return new WaitForEndOfFrame();
		
		EventSystem.current.SetSelectedGameObject(instance.defaultSelection);
	}

    private IEnumerator ResetSelectionOnFrameEndIfNull()
    {
        yield return new WaitForEndOfFrame();

        // Checks again at frame end, because a selection may have been made since LateUpdate.
        if (!EventSystem.current.alreadySelecting)
        {
            if(EventSystem.current.currentSelectedGameObject == null)
            {
                EventSystem.current.SetSelectedGameObject(instance.defaultSelection);
            }
        }        
    }

    private IEnumerator ClearSelectionOnFrameEnd()
    {
        yield return new WaitForEndOfFrame();

        EventSystem.current.SetSelectedGameObject(null);
    }
}
