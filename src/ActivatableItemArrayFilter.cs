/*
 * Filter that accepts only Item objects whose canActivate flag is set; any other object, including
 * null, is rejected.
 */
using UnityEngine;

public class ActivatableItemArrayFilter : Filter
{
    public override bool DoesObjectBelong(object obj)
    {
        Item item = obj as Item;

        if (item)
        {
            if (item != null && item.canActivate)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        return false;
    }
}
