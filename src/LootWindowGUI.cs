/*
 * A sliding loot window whose Loot All button, or the Interact input while the window is open,
 * calls TransferAll on the shown container, plays the pickup sound and closes the window.
 */
using System.Collections;
using UnityEngine;

public class LootWindowGUI : GUISlidingWindow
{
	public GUIButton lootAllButton;
	
	public ItemContainerGUI itemContainerGUI;

    public void OnLootAllButtonPressed()
    {
        // Ignored while the window is closed.
        if (isOpen)
        {
            TransferItemsToInventory();
            SoundMaster.PlayQuick(SoundMaster.instance.pickupSound);
            Close();
        }
    }

	protected override void OnUpdate()
	{
        base.OnUpdate();
	}

	protected void TransferItemsToInventory()
	{
	    itemContainerGUI.itemContainer.TransferAll();
	}

    protected override void OnAwake()
    {
        lootAllButton.OnLeftMouseUpOverGUIObserver.Register(OnLootAllButtonPressed);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Interact is registered one frame later, and only if the window is still open; closing
        // unregisters it.
        StartCoroutine(RegisterLootAllNextFrame());
    }

    protected override void OnClose()
    {
        base.OnClose();
        InputMaster.Unregister(InputActionType.Interact, OnLootAllButtonPressed);
    }

    IEnumerator RegisterLootAllNextFrame()
    {
        yield return null;

        if (isOpen)
        {
            InputMaster.Register(InputActionType.Interact, OnLootAllButtonPressed);
        }
    }
}
