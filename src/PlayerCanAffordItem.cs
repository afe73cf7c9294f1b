/*
 * Passes when the inventory item with id 58 has a stackSize at least equal to the price of the
 * item passed as the parameter.
 */
using UnityEngine;

public class PlayerCanAffordItem : Condition {
    
    public override bool OnCheckCondition(object o)
    {
        Item item = o as Item;
        if (item)
        {
            Item coins = Inventory.instance.GetItemWithID(58);
            // Equality is enough: a price of 10 against a stackSize of 10 passes.
            if (coins && coins.stackSize >= item.price)
            {
                MonoBehaviour.print("player can afford");
                return true;
            }
        }
        else
        {
            Debug.LogError("the input to this condition check is not an item", this);
        }
        // Logs every failure, including when the parameter is not an item.
        MonoBehaviour.print("player cant afford");
        return false;
    }
}
