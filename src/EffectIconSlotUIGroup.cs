/*
 * Mirrors an effect details group in slot form by rebuilding all slots each time the group reports
 * a change.
 */
using UnityEngine;

public class EffectIconSlotUIGroup : SlotUIGroup
{
    public EffectIconDetailsGroup effectIconDetailsGroup;

    protected override void Start()
    {
        base.Start();

        if (effectIconDetailsGroup != null)
        {
            effectIconDetailsGroup.groupUpdatedEvent += effectIconDetailsGroup_groupUpdatedEvent;
        }
        else
        {
            Debug.LogError("EffectIconSlotUIGroup requires reference to effectIconDetailsGroup");
        }
    }

    void effectIconDetailsGroup_groupUpdatedEvent()
    {
        // A full clear and re-add keeps the slot order the same as the group's registration order.
        Clear();
        Add(effectIconDetailsGroup.effectDetails);
    }
}
