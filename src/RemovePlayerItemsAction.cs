/// <summary>
/// Destroys a list of item counts from the inventory. When isCondition is on, it also serves as a
/// condition that the inventory holds those items; otherwise the condition always passes.
/// </summary>
public class RemovePlayerItemsAction : Condition, IAction {

    public ItemCount[] items;
    public bool isCondition = false;
    public void DoAction(object o)
    {
        Inventory.instance.DestroyItems(items);
    }

    public override bool OnCheckCondition(object o)
    {
        if (!isCondition)
        {
            return true;
        }
        
        return Inventory.instance.HasItems(items);
    }
}
