/*
 * At start, swaps a placed boat for its item form. The item goes into the inventory, the boat is
 * placed by item id at the placeholder's position and rotation, and then the placeholder is
 * destroyed.
 */
using UnityEngine;

public class ReplaceWithShipItem : MonoBehaviour 
{
	public GameObject boatItemPrefab;
    public Transform boatRootTransform;


	void Start () 
	{
        ReplaceWithBoatItem();	
	}

    void ReplaceWithBoatItem()
    {
        GameObject spawn = GameObject.Instantiate(boatItemPrefab) as GameObject;
        Item item = spawn.GetComponent<Item>();
        Inventory.instance.AddItem(item);
        BoatMaster.instance.PlaceBoat(item.id, boatRootTransform.position, boatRootTransform.rotation);
        // The placeholder is destroyed only after its position and rotation have been passed to
        // PlaceBoat.
        Destroy(boatRootTransform.gameObject);
    }


}
