using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// This object can spark actions on mouse click. Implements the IPointerClickHandler from UnityEngine.EventSystems.
/// </summary>
public class SparkActionOnClick : ActionSparker, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        SparkAction();
    }
}
