/*
 * On interaction, links the first merchant container and the player's inactive item container to
 * each other as transfer targets, opens the merchant window for that container, and wires the
 * quest button to show this object's child NPCDialog if there is one.
 */
using UnityEngine;

public class Merchant : InteractionReceiver
{
    public ItemContainer[] itemContainers;

    public override void OnInteract()
    {
        ItemContainer container = itemContainers[0];
        Inventory.instance.inactiveItemContainer.tempTransferContainer = container;
        container.transferContainer = Inventory.instance.inactiveItemContainer;
        MerchantUI.instance.OpenForContainer(container);
        MerchantUI.instance.SetQuestButtonCallback(QuestButtonCallback);
    }

    void QuestButtonCallback()
    {
        NPCDialog d = GetComponentInChildren<NPCDialog>();

        if (d != null)
        {
            NPCDialogGUI.instance.Show(d);
        }
    }
}
