/*
 * Each time the sibling ItemContainer raises its update event, runs the actions on the assigned
 * object, or on this object if none is assigned.
 */
using UnityEngine;

[RequireComponent(typeof(ItemContainer))]
public class DoActionsOnItemContainerUpdate : MonoBehaviour
{

    public GameObject actions;

    void Start()
    {
        ItemContainer container = GetComponent<ItemContainer>();
        container.updateContainerEvent += OnContainerUpdate;
    }

    void OnContainerUpdate()
    {
        GameObject do_actions_on = actions;

        if (actions == null)
            do_actions_on = gameObject;

        ActionHelper.RunActions(do_actions_on);
    }
}
