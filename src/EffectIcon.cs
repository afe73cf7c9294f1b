/*
 * Draws one effect icon and shows its info while the pointer hovers over it. Assigning details
 * sets the texture, a 48 by 48 pixel size and the tint; entering doubles the tint and opens the
 * info popup, and leaving halves the tint and closes the popup.
 */
using UnityEngine;

public class EffectIcon : GUIObject
{
    EffectIconDetails _details;
    
    protected override void OnMouseEnterGUI()
    {
        if (_details != null)
        {
            // Brightens the tint as hover feedback; OnMouseExitGUI divides it by 2 again.
            appearance.textureColor *= 2;
            ItemInfoGUI.ShowInfo(_details.title, _details.description, _details.iconTexture, this);
        }
    }

    protected override void OnMouseExitGUI()
    {
        appearance.textureColor /= 2;
        ItemInfoGUI.HideItemInfo(this);
    }

    public EffectIconDetails details
    {
        get
        {
            return _details;
        }

        set
        {
            // Reassigning the same details does nothing, so texture, size and tint are not reset.
            if (_details == value) return;

            _details = value;

            if (value)
            {
                appearance.texture = value.iconTexture;

                var oldSize = position.pixelInset;
                // Keeps the icon's current x and y and only fixes its size at 48 by 48 pixels.
                position.pixelInset = new Rect(oldSize.x, oldSize.y, 48f, 48f);

                appearance.textureColor = value.color;
            }
            else
            {
                // Removing the details hides the texture but keeps the last tint and size.
                appearance.texture = null;
            }
        }
    }
}
