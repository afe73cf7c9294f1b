/*
 * Sets whether the shared item description UI shows a price.
 */
using UnityEngine;

public class ShowItemDescriptionPriceAction : MonoBehaviour, IAction
{
    public bool showPrice;

    public void DoAction(object o)
    {
        ItemDescriptionUI.instance.showPrice = showPrice;
    }
}
