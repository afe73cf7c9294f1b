/*
 * Draws an ItemContainer's items as a grid of 32-pixel icons on 42-pixel spacing. Assigning
 * itemContainer moves the update subscription from the old container to the new one and rebuilds
 * the icons, so later container changes rebuild them again. Each rebuild destroys the old icon
 * objects, creates one child icon per item, lays them out and raises updateGUIEvent, which
 * ScrollableWindow uses to resize itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemContainerGUI : GUIObject
{
	public ItemContainer initialTargetContainer;
	
	public event Action updateGUIEvent;

    private ItemContainer _itemContainer;

    public void SetTargetContainer(ItemContainer targetContainer)
    {
        itemContainer = targetContainer;
    }

	private List<ItemIcon> _itemIcons = new List<ItemIcon>();
	
	void GenerateIcons()
	{
        if (!itemContainer)
        {
            Debug.LogError(name + "does not have an item container reference when trying to generate icons");
        }
       
		//Destroy old icons & cleanup
		ItemIcon[] itemIcons = _itemIcons.ToArray();
		foreach (ItemIcon itemIcon in itemIcons)
		{
			if (itemIcon.gameObject)
			{
				Destroy(itemIcon.gameObject);
			}
		}
		
		//clear the list
        _itemIcons.Clear();
	
		//Create new ones
		foreach (Item item in _itemContainer.items)
		{
			GameObject itemIconObject = new GameObject(item.name);
			// Icons are children of this object but ignore transform position and are placed by
			// pixelInset.
			itemIconObject.transform.parent = transform;
			
			ItemIcon itemIcon = itemIconObject.AddComponent<ItemIcon>();
            itemIcon.associatedItem = item;
			//add it to our list
			_itemIcons.Add(itemIcon);
			
            itemIcon.position.ignoreTransformPosition = true; 
			itemIcon.appearance.texture = item.icon;
		    itemIcon.position.pixelInset.width = 32;
		    itemIcon.position.pixelInset.height = 32;
		}
		
		//Position them in their places
		PositionItemIcons();

	    if (updateGUIEvent != null)
	    {
	        updateGUIEvent();
	    }
	}
	
	virtual protected void PositionItemIcons()
	{
        // A width of 130 gives 3 icons per row, so icon index 4 lands in row 1, column 1, at (42,
        // 42).
        int icsPerRow = Mathf.FloorToInt(position.pixelInset.width / 42);
		
		//Prevent divide by zero
		if (icsPerRow < 1)
		{
			icsPerRow = 1;
		}
		
		//Then position them
		int i = 0;
		foreach (ItemIcon itemIcon in _itemIcons)
		{
			//Vertical position
			int v = i / icsPerRow;
			//Horizontal position
			int h = i % icsPerRow;
			
			//Now set the position
			itemIcon.position.pixelInset.x = h * 42;
			itemIcon.position.pixelInset.y = v * 42;
			
			//Increment our counter
			i++;
		}
	}

    override protected void OnAwake()
    {
        // The inspector-set container is attached on awake, which builds the first icons.
        SetTargetContainer(initialTargetContainer);
    }

    public ItemContainer itemContainer
    {
        get { return _itemContainer; }
        set
        {
            if (_itemContainer)
            {
                _itemContainer.updateContainerEvent -= GenerateIcons;
            }

            _itemContainer = value;

            // A null container leaves the existing icons in place.
            if (value != null)
            {
                GenerateIcons();
                value.updateContainerEvent += GenerateIcons;
            }
        }
    }

    public float itemColumnHeight
    {
        get
        {
            int icsPerRow = Mathf.FloorToInt(position.pixelInset.width /  42);
            if (icsPerRow < 1)
                icsPerRow = 1;//prevent divide by zero
            int icCount = _itemIcons.Count;

            // Integer division floors the row count: 10 icons at 3 per row give 3 rows, or 126
            // pixels.
            int numRows = Mathf.FloorToInt(icCount / icsPerRow);
            return numRows * 42;
        }
    }
}
