using System;
using UnityEngine;

/// <summary>
/// Base window. Tracks open state, keeps GUIMaster.openWindowCount in step with it, and raises open
/// and close events.
/// </summary>
public class GUIWindow : GUIObject
{
    private bool _isOpen;

    public GUIKeepOnlyOneActive windowController;

    public bool isOpen
    {
        get { return _isOpen; }
        // The counter changes only on a real transition, so setting the same value twice never
        // counts a window twice.
        set
        {
            //Only do this if the open state has changed!
            if (value != _isOpen)
            {
                //Increase or decrease the open window count in the GUI master depending on what the new value is
                if (value)
                {
                    //If there is a gui master attached, add 1 to its open window count
                    //(Made this an if test because this could happen during the start method of the GUIMaster)
                    if (GUIMaster.instance)
                    {
                        // Windows that open before GUIMaster exists are not counted, so the count
                        // can fall below zero when they close later.
                        GUIMaster.instance.openWindowCount++;
                    }
                }
                else
                {
                    //if there is a gui master attached, subtract 1 from its window count
                    if (GUIMaster.instance)
                    {
                        GUIMaster.instance.openWindowCount--;
                    }
                }

                //Now set it
                _isOpen = value;
            }
        }
    }

    public event Action<bool> openStateChangedEvent;
    public event Action<GUIWindow> windowOpenedEvent;

    //Open the window
    public void Open()
    {
        //If I'm already open, return
        if (isOpen)
            return;

        if (windowController)
        {
            // The controller switches windows before this one is marked open, so windows it closes
            // update their state first.
            windowController.SwitchWindow(this);
        }
        
        //Set as open
        isOpen = true;
        OnOpen();

        //Invoke a message for the open state changed observers
        if (openStateChangedEvent != null)
        {
            // Listeners run after OnOpen, so they see a window already shown.
            openStateChangedEvent(isOpen);
        }

        //Invoke a message for the window opened observers
        if (windowOpenedEvent != null)
        {
            windowOpenedEvent(this);
        }
    }

    public void Close()
    {
        if (!isOpen)
            return;
        
        //Now its not an currently open window
        isOpen = false;
        OnClose();

        //Invoke a message for the observers
        if (openStateChangedEvent != null)
        {
            openStateChangedEvent(isOpen);
        }
    }

    public void ToggleOpen()
    {
        if (isOpen)
        {
            Close();
        }
        else
        {
            Open();
        }
    }

    override protected void OnStart()
    {
        base.OnStart();
    }

    /// <summary>
    /// Closing on destroy gives back this window's share of the open count and tells the listeners.
    /// </summary>
    void OnDestroy()
    {
        Close();
    }

    /// <summary>
    /// Overrides replace or extend showing and hiding the window, such as with a slide.
    /// </summary>
    virtual protected void OnOpen()
    {
        Show();
    }

    virtual protected void OnClose()
    {
        Hide();
    }
}
