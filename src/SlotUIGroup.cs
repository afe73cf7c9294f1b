/*
 * Base for a group of slots. Adding fills the lowest-index empty slot, while Remove and Clear
 * empty slots. Each call raises updateEvent once, including a single event after a batch add. At
 * Start, every slot's primary and secondary interactions are routed to overridable handlers that
 * do nothing here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class SlotUIGroup : MonoBehaviour
{
	[Tooltip("Automatically populates from child slots if empty")]
    public SlotUI[] slots;

	public event Action<SlotUIGroup> updateEvent;

	private int _nextEmtpyIndex = 0;
	private Filter _filter;

    public virtual void Clear()
    {
		OnClear();
		if(updateEvent != null)
		{
			updateEvent(this);
		}
    }

    public void Remove(SlotUI slot)
	{
		slot.RemoveIcon();
		if (updateEvent != null)
		{
			updateEvent(this);
		}
	}

	/// <summary>
	/// Raises updateEvent even if none of the icons found a slot.
	/// </summary>
	public void Add(IEnumerable<IIcon> icons)
	{
		foreach (IIcon icon in icons)
		{
			OnAdd(icon);
		}
		if(updateEvent != null)
		{
			updateEvent(this);
		}
	}

	public bool Add(IIcon icon)
	{
		// updateEvent fires only when the icon was placed.
		if (OnAdd(icon))
		{
			if (updateEvent != null)
			{
				updateEvent(this);
			}
			return true;
		}
        return false;
	}

    public Filter filter
    {
        get
        {
            return _filter;
        }
        set
        {
            _filter = value;
        }
    }

	public virtual SlotUI GetSlotWithIcon(IIcon icon)
	{
		// Returns the first slot holding this exact icon, or null.
		return slots.Where((n) => n.icon == icon).FirstOrDefault();
	}

    protected int nextEmptyIndex
    {
        get
        {
            // Linear scan: with slots 0 and 1 filled and 2 empty it returns 2, and it returns -1
            // when all are filled.
            for (int i = 0; i < slots.Length; i++)
            {
                if(slots[i].icon == null)
                {
                    return i;
                }
            }
            return -1;
        }
    }

    protected virtual void Awake()
    {
        // An empty inspector array is filled from child SlotUIs here, before Start subscribes to
        // them.
        if(slots.Length == 0)
        {
            slots = GetComponentsInChildren<SlotUI>();
        }
    }

	protected virtual void Start()
	{
		foreach (SlotUI slot in slots)
		{
			slot.primaryInteractionEvent += OnPrimaryInteraction;
			slot.secondaryInteractionEvent += OnSecondaryInteraction;
		}
	}

    protected virtual bool OnAdd(IIcon icon)
	{
		int slotIndex = nextEmptyIndex;
        if(slotIndex > -1)
        {
			// Returns SetIcon's result directly, so a slot that refuses the icon makes the add
			// fail without trying later slots.
			return slots[slotIndex].SetIcon(icon);
        }
        return false;
	}

    protected virtual void OnPrimaryInteraction(IIcon icon)
	{

	}

    protected virtual void OnSecondaryInteraction(IIcon icon)
    {

    }

	protected virtual void OnClear()
    {
		for (int i = 0; i < slots.Length; i++)
		{
			slots[i].RemoveIcon();
		}
    }
}
