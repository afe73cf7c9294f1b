/*
 * An icon that shows its recipe's picture and, while hovered, shows the recipe's title,
 * description and icon in the item info panel.
 */
using UnityEngine;

public class CraftingRecipeIcon : GUIObject
{
    [HideInInspector]
    private CraftingRecipe _associatedRecipe;

    protected override void OnMouseEnterGUI()
    {
        // With no recipe, hovering shows nothing.
        if (associatedRecipe)
        {
            ItemInfoGUI.ShowInfo(associatedRecipe.title, associatedRecipe.description, associatedRecipe.icon, this);
        }
    }

    protected override void OnMouseExitGUI()
    {
        ItemInfoGUI.HideItemInfo(this);
    }

    public CraftingRecipe associatedRecipe
    {
        get
        {
            return _associatedRecipe;
        }
        // A recipe without an icon logs an error and keeps whatever texture was there; a null
        // recipe clears the texture.
        set
        {
            _associatedRecipe = value;

            if (_associatedRecipe)
            {
                if (_associatedRecipe.icon)
                {
                    appearance.texture = value.icon;    
                }
                else
                {
                    Debug.LogError("recipe doesn't have an icon", _associatedRecipe);
                }
            }
            else
            {
                appearance.texture = null;
            }
        }
    }
}
