using UnityEngine;
using UnityEngine.EventSystems;

// event ivoker for Ui (for sounds and effects primarily)
public class SparkActionOnSubmitOrClick : ActionSparker, ISubmitHandler, IPointerClickHandler
{
	/// <summary>
	/// A click and a submit both spark the same actions.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData)
	{
        SparkAction();
    }

    public void OnSubmit(BaseEventData eventData)
    {
        SparkAction();
    }
}
