/*
 * Opens the merchant screen over a set of item containers. Open pairs each container GUI with the
 * container at the same index, gives each paired container the shared transfer container, opens
 * the root window and makes the last container the inventory's temporary transfer target. A
 * listener on the root window turns item value display on when it opens, and on close turns it off
 * and clears the inventory's temporary target.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MerchantWindowController : MonoBehaviour
{
    public GUIWindow rootWindow;
    public GUISelector guiSelector;
    public ItemContainerGUI[] itemContainerGUIs;
    public ItemContainer transferContainer;

    public static MerchantWindowController instance;

    public GameObject currentMerchantGameobject;

    public void Open(IEnumerable<ItemContainer> itemContainers)
    {
        // Copied to an array so the containers can be indexed and counted.
        ItemContainer[] itemContainerArray = itemContainers.ToArray();

        for (int i = 0; i < itemContainerGUIs.Length; i++)
        {
            // Extra GUIs or extra containers are ignored; for example, 3 GUIs and 2 containers
            // fill only the first two GUIs.
            if (i < itemContainerArray.Length)
            {
                itemContainerGUIs[i].SetTargetContainer(itemContainerArray[i]);
                itemContainerArray[i].transferContainer = this.transferContainer;
            }
            else
            {
                break;
            }
        }

        rootWindow.Open();
        // The sequence is enumerated a second time here; with no containers the target becomes
        // null.
        Inventory.instance.SetTempTransferContainer(itemContainers.LastOrDefault());
    }

    public void Close()
    {
        rootWindow.Close();
    }

    public void Toggle(IEnumerable<ItemContainer> itemContainers)
    {
        // Decides by the root window's current open state, so the containers are ignored when
        // closing.
        if (rootWindow.isOpen)
        {
            Close();
        }
        else
        {
            Open(itemContainers);
        }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        rootWindow.openStateChangedEvent += OnRootWindowStateChange;
    }

    void OnRootWindowStateChange(bool newState)
    {
        if (newState)
        {
            ItemInfoGUI.instance.showItemValue = true;
        }
        else
        {
            ItemInfoGUI.instance.showItemValue = false;
            Inventory.instance.SetTempTransferContainer(null);
        }
    }
}
