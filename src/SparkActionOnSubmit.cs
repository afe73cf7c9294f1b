using UnityEngine;
using UnityEngine.EventSystems;


/// <summary>
/// Sparks with no data when the UI event system sends a submit event to this object.
/// </summary>
public class SparkActionOnSubmit : ActionSparker, ISubmitHandler
{
    public void OnSubmit(BaseEventData eventData)
    {
        SparkAction();
    }
}
