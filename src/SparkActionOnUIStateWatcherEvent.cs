using UnityEngine;




/// <summary>
/// Listens to a UI state watcher. A true event value runs the allClosedActions object, a false
/// value runs the oneOpenedActions object, and neither gets any data.
/// </summary>
public class SparkActionOnUIStateWatcherEvent : MonoBehaviour
{
    public UIElementsStateWatcher stateWatcher;
    public GameObject allClosedActions;
    public GameObject oneOpenedActions;

    void Start()
    {
        if (stateWatcher == null)
        {
            // With no watcher set or found on this object, it never subscribes and does nothing.
            stateWatcher = GetComponent<UIElementsStateWatcher>();
        }

        if (stateWatcher != null)
        {
            stateWatcher.allElementsClosedEvent += stateWatcher_allElementsClosedEvent;
        }
    }

    void stateWatcher_allElementsClosedEvent(bool newState)
    {
        if (newState && allClosedActions != null)
            allClosedActions.RunActions();
        else if (!newState && oneOpenedActions != null)
            oneOpenedActions.RunActions();
    }
}
