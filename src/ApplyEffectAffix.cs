/*
 * Copies the Effect components found on this object and its children onto the player when applied,
 * and remembers each copy so removal strips exactly those; optional info messages are shown on
 * apply and remove.
 */
using UnityEngine;
using System.Collections.Generic;

public class ApplyEffectAffix : ItemAffix
{
    public string onApplyMessage = string.Empty;
    public string onRemoveMessage = string.Empty;
    protected bool _effectsTransferred;

    /// <summary>
    /// Copies created on the player by Effect.Transfer; removal acts on these, not on the originals
    /// on the item.
    /// </summary>
    List<Effect> addedEffects = new List<Effect>();

    public override void ApplyEffect()
    {
        TransferEffects();
    }

    public override void RemoveEffect()
    {
        RemoveTransferredEffects();
    }

    protected void TransferEffects()
    {
        Transform playerTransform = Player.instance.transform;
        Effect[] effects = GetComponentsInChildren<Effect>();

        foreach (Effect effect in effects)
        {
            // Transfer may return nothing, and only the copies it does return are tracked.
            Effect newEffect = effect.Transfer(playerTransform);

            if (newEffect)
            {
                addedEffects.Add(newEffect);
            }
        }

        if (onApplyMessage != string.Empty)
        {
            GUIMaster.ShowInfoText(onApplyMessage);
        }
    }

    protected void RemoveTransferredEffects()
    {
        if (addedEffects.Count > 0)
        {
            // Shown only when something was added, so an affix that transferred nothing stays
            // silent on removal.
            if (onRemoveMessage != string.Empty)
            {
                GUIMaster.ShowInfoText(onRemoveMessage);
            }

            // Iterates a snapshot, and the check below skips copies that were already destroyed
            // elsewhere, since Unity treats a destroyed object as false.
            Effect[] clone = addedEffects.ToArray();

            foreach (Effect effect in clone)
            {
                if (effect)
                {
                    effect.Remove();
                }
            }

            addedEffects.Clear();
        }
    }
}
