/*
 * Turns a WorldInteractable into a shop item. Interacting opens a yes/no dialog, and a yes answer
 * takes price from the player's money, runs purchaseActions and, if set, destroys this object.
 */
using UnityEngine;

public class BuyableInteractable : MonoBehaviour 
{
    public WorldInteractable worldInteractable;

    public int price = 10;


    public GameObject purchaseActions;

    public bool destroyOnPurchase = true;

    void Start()
    {
        // Falls back to a WorldInteractable on the same object when none is assigned in the
        // inspector.
        if (worldInteractable == null)
        {
            worldInteractable = GetComponent<WorldInteractable>();
        }

        if (worldInteractable)
        {
            worldInteractable.interactEvent += OnInteract;
        }
        else
        {
            Debug.LogError(name + " buyable interactable needs world interactable reference", this);
        }
    }

    void OnInteract()
    {
        GUIMaster.OpenDialog("Purchase for " + price + " gold?", "Yes", "No", DialogCallback);

    }

    void DialogCallback(bool dialogAnswer)
    {
        if (!dialogAnswer)
            return;

        // Money equal to the price is enough; on a shortfall nothing is taken and only an info
        // message is shown.
        if (Inventory.instance.money >= price)
        {
            Inventory.instance.money -= price;

            ActionHelper.RunActions(purchaseActions);

            if (destroyOnPurchase)
                Destroy(gameObject);
        }
        else
        {
            GUIMaster.ShowInfoText("You do not have enough gold to purchase that");
        }
    }

}
