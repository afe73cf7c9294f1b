using UnityEngine;




/// <summary>
/// Watches an item's activation state, using this object's Item if none is set. When the state
/// turns on it runs the actions on one object, and when it turns off it runs the actions on
/// another, passing no data.
/// </summary>
public class SparkActionOnItemActivationChange : MonoBehaviour
{
    [Tooltip("Uses the item attached to this game object if left empty")]
    public Item item;
    public GameObject activateActionsGameObject;
    public GameObject deactiveActionsGameObject;

    /// <summary>
    /// It subscribes in Awake rather than Start, so changes made before Start are still caught.
    /// </summary>
    void Awake()
    {
        if (!item)
            item = GetComponent<Item>();

        if (item)
            item.activationStateChangedEvent += OnActivationStateChanged;
    }

    void OnActivationStateChanged(bool newState, Item item)
    {
        // Either actions object may be left empty, and that state change then does nothing.
        if (newState)
        {
            if (activateActionsGameObject)
                ActionHelper.RunActions(activateActionsGameObject);
        }
        else
        {
            if (deactiveActionsGameObject)
                ActionHelper.RunActions(deactiveActionsGameObject);
        }
    }
}
