using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Trade window showing a merchant's container, with a button that opens the merchant's quest
/// dialog.
/// </summary>
public class MerchantUI : UIElement
{
    public ItemContainerUI merchantContainerUI;
    public Button questButton;

    public static MerchantUI instance;

    private Action _questButtonCallback;

    public void OpenForContainer(ItemContainer container)
    {
        merchantContainerUI.itemContainer = container;
        Show();
    }

    /// <summary>
    /// Replaces the previous callback.
    /// </summary>
    public void SetQuestButtonCallback(Action callback)
    {
        _questButtonCallback = callback;
    }

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    protected override void Start()
    {
        base.Start();

        if (questButton != null)
        {
            questButton.onClick.AddListener(OnQuestButtonClicked);
        }
    }

    /// <summary>
    /// Drops the trade target that Merchant.OnInteract gave the inventory, so inventory clicks stop
    /// selling once the window is closed.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();

        Inventory.instance.inactiveItemContainer.tempTransferContainer = null;
        merchantContainerUI.itemContainer = null;
    }

    private void OnQuestButtonClicked()
    {
        if (_questButtonCallback != null)
        {
            _questButtonCallback();
        }
    }
}
