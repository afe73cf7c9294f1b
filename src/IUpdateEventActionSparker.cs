/*
 * Sparks this sparker's actions whenever the IUpdateEvent found on another GameObject raises its
 * update event. It subscribes in Start and unsubscribes in OnDestroy.
 */
using UnityEngine;
public class IUpdateEventActionSparker : ActionSparker
{
    public GameObject iUpdateEventGameObject;

    IUpdateEvent iUpdateEvent;

    protected override void Start()
    {
        base.Start();
        iUpdateEvent = iUpdateEventGameObject.GetInterface<IUpdateEvent>();
        if(iUpdateEvent != null)
        {
            // The handler is attached only when the target object exposes the interface. Otherwise
            // the sparker never fires from this source.
            iUpdateEvent.updateEvent += UpdateEventHandler;
        }
    }

    void UpdateEventHandler(Component c)
    {
        SparkAction();
    }

    protected override void OnDestroy()
    {
        // Detaching here keeps the event source from calling back into this destroyed component.
        if (iUpdateEvent != null)
        {
            iUpdateEvent.updateEvent -= UpdateEventHandler;
        }
    }
}
