using UnityEngine;

/// <summary>
/// Loot window showing one container at a time. While it is open, items clicked in the container
/// can go to the player's inventory; closing it drops that link.
/// </summary>
public class LootUI : UIElement
{
    public ItemContainerUI containerUI;

    public static LootUI instance;

    private ItemContainer _container;
    private bool _transferToInventory;

    /// <summary>
    /// With transferToInventory set, clicking an item moves it into the inventory instead of using
    /// it where it lies.
    /// </summary>
    public void OpenForContainer(ItemContainer container, bool transferToInventory)
    {
        // A window still open for another container lets go of it first.
        ReleaseContainer();

        _container = container;
        _transferToInventory = transferToInventory;

        if (transferToInventory)
        {
            _container.tempTransferContainer = Inventory.instance.inactiveItemContainer;
        }

        containerUI.itemContainer = _container;
        Show();
    }

    /// <summary>
    /// Moves every item of the shown container into the inventory; items it refuses stay behind.
    /// </summary>
    public void LootAll()
    {
        if (_container)
        {
            _container.TransferAllToContainer(Inventory.instance.inactiveItemContainer);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    protected override void OnHide()
    {
        base.OnHide();
        ReleaseContainer();
    }

    private void ReleaseContainer()
    {
        if (_container && _transferToInventory)
        {
            _container.tempTransferContainer = null;
        }

        _container = null;
        containerUI.itemContainer = null;
    }
}
