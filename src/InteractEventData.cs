using UnityEngine.EventSystems;

/// <summary>
/// Event data handed to an IInteractHandler when interact is pressed on a UI element.
/// </summary>
public class InteractEventData : BaseEventData
{
    public InteractEventData(EventSystem eventSystem) : base(eventSystem)
    {
    }
}
