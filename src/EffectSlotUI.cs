using UnityEngine;
using UnityEngine.UI;

public class EffectSlotUI : SlotUI
{
    /// <summary>
    /// Tints the slot with the icon colour when the base accepts it.
    /// </summary>
    public override bool SetIcon(IIcon newIcon)
    {
        if(base.SetIcon(newIcon))
        {
            rawImageScript.color = newIcon.color;
            return true;
        }

        // Reports failure when the base did not set the icon.
        return false;

    }
}
