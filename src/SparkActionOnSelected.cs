using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Runs one actions object when the UI element is selected and another when it is deselected,
/// passing no data.
/// </summary>
public class SparkActionOnSelected : MonoBehaviour, ISelectHandler, IDeselectHandler
{
	public GameObject selectActions;
	public GameObject deselectActions;
	
	public void OnSelect(BaseEventData eventData)
	{
        // Either object may be left empty, and that event is then ignored.
        if (selectActions != null)
            selectActions.RunActions();
	}

	public void OnDeselect(BaseEventData eventData)
	{
		if (deselectActions != null)
            deselectActions.RunActions();
	}
}
