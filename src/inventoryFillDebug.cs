/*
 * Registers the configured input so that each press instantiates itemPrefab and adds its Item to
 * the container ic.
 */
using UnityEngine;

public class inventoryFillDebug : MonoBehaviour
{
    public ItemContainer ic;
    public GameObject itemPrefab;
    public InputActionType button;

    void Start()
    {
        InputMaster.Register(button, AddItem);
    }

    void AddItem()
    {
        GameObject go = Instantiate(itemPrefab) as GameObject;
        Item item = go.GetComponent<Item>();

        if (item)
        {
            ic.AddItem(item);
        }
    }
}
