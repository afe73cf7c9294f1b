/*
 * A window the player drags vertically. A left press records the window's Y and the mouse's Y, and
 * a coroutine then moves the window by the mouse's travel each frame, clamped between
 * maxUpDistance and maxDownDistance, until release. Whenever a listed ItemContainerGUI rebuilds,
 * the window's height becomes its starting height plus the tallest icon column, and
 * addHeightToUpDistance subtracts that height from the up limit.
 */
using System.Collections;
using UnityEngine;

/// <summary/>

/// A window that can be scrolled/dragged so its contents can be viewed
/// HAS LIMITS

public class ScrollableWindow : SaltSideWindow
{
    public ItemContainerGUI[] icGUIs;
    public float maxUpDistance = 100f;//The default top of the window that it can be
    public float maxDownDistance = 100f;//The lowest it can go
    public bool addHeightToUpDistance;

    bool scrolling;

    /// <summary>
    /// Window Y and mouse Y at the moment of the press; the drag is measured from these.
    /// </summary>
    float originalY;
    float originalMouseY;
    
    private float _initialWindowHeight;
    private float _initialMaxUpDistance;

    protected override void OnLeftMouseDown()
    {
        originalY = position.pixelInset.y;
        originalMouseY = Input.mousePosition.y;
        scrolling = true;
        StartCoroutine("ScrollCoroutine");
    }

    protected override void OnLeftMouseUp()
    {
        scrolling = false;
        StopCoroutine("ScrollCoroutine");
    }

    IEnumerator ScrollCoroutine()
    {
        while (scrolling)
        {
            // Starting at Y 0, moving the mouse up 30 gives -30, which is inside an up limit of
            // -50; moving it down 120 gives 120, which is held at a down limit of 100.
            float newPos = originalY + (originalMouseY - Input.mousePosition.y);
            if (newPos <= maxDownDistance)
            {
                if (newPos >= maxUpDistance)
                {
                    position.pixelInset = new Rect(position.pixelInset.x, newPos, position.pixelInset.width, position.pixelInset.height);
                }
                else
                {
                    position.pixelInset = new Rect(position.pixelInset.x, maxUpDistance, position.pixelInset.width,
                                                position.pixelInset.height);
                }
            }
            else
            {
                position.pixelInset = new Rect(position.pixelInset.x, maxDownDistance, position.pixelInset.width,
                                               position.pixelInset.height);
            }
            
            yield return null;
        }
    }

    protected virtual void OnICGUIUpdate()
    {
        float maxHeight = 0f;
        foreach (ItemContainerGUI icGUI in icGUIs)
        {
            float height = icGUI.itemColumnHeight;
            if (height > maxHeight)
            {
                maxHeight = height;
            }
        }

        position.pixelInset = new Rect(position.pixelInset.x, position.pixelInset.y, position.pixelInset.width, maxHeight + _initialWindowHeight);
        if (addHeightToUpDistance)
        {
            // Recomputed from the saved starting limit, so repeated updates do not keep
            // subtracting.
            maxUpDistance = -position.pixelInset.height + _initialMaxUpDistance;
        }
    }

    protected override void OnStart()
    {
        base.OnStart();

        // The starting height is the base that each icon rebuild adds the column height to.
        _initialWindowHeight = position.pixelInset.height;

        //Set up the max up distance
        _initialMaxUpDistance = maxUpDistance;
        if (addHeightToUpDistance)
        {
            maxUpDistance -= _initialWindowHeight;
        }

        foreach (ItemContainerGUI icGUI in icGUIs)
        {
            icGUI.updateGUIEvent += OnICGUIUpdate;
        }
    }
}
