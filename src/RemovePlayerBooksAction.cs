/*
 * Removes a number of books from the player's inventory, and can act as a condition that the
 * player holds at least that many. Books are inventory items whose metaTags contain "Book".
 */
using System.Linq;

public class RemovePlayerBooksAction : Condition, IAction {
    public int count = 0;
    public bool isCondition = true;



    public void DoAction(object o)
    {
        // Take stops at count, so if fewer books exist, all of them are removed. Each removed
        // book's GameObject is destroyed.
        var remainingBooks = GetInventoryItemsWithBookMetaTag().Take(count);
        foreach(var book in remainingBooks)
        {
            Inventory.instance.RemoveItem(book);
            UnityEngine.Object.Destroy(book.gameObject);
        }
    }

    public override bool OnCheckCondition(object o)
    {
        if(isCondition)
        {
            var inventoryItemsWithBookMetaTag = GetInventoryItemsWithBookMetaTag();

            // With count 0 this always passes. With isCondition false the method returns true
            // without checking.
            return inventoryItemsWithBookMetaTag.Length >= count;
        }

        return true;
    }

    Item[] GetInventoryItemsWithBookMetaTag()
    {
        return Inventory.instance.items.Where(item => item.metaTags.Contains("Book")).ToArray();
    }
}
