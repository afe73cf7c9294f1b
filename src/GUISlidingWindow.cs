/*
 * Moves a window between its starting pixelInset and that point plus closedOffset. Opening shows
 * the window and slides it in; closing slides it out and hides it at the end. WindowSlidOpenEvent
 * reports false when a close begins and true when an open finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUISlidingWindow : GUIWindow
{
    public Vector2 closedOffset;
    public float speed = 5;

    private Vector2 _homeLoc;

    public event Action<bool> WindowSlidOpenEvent;

    override protected void OnOpen()
    {
        if (gameObject.activeInHierarchy)
        {
            // Stopping any running slide first lets the new one take over; the new slide restarts
            // from the full start position, not from where the window was.
            StopCoroutine("Slide");
            Show();
            StartCoroutine("Slide", true);
        }
    }

    override protected void OnClose()
    {
        if (gameObject.activeInHierarchy)
        {
            StopCoroutine("Slide");
            StartCoroutine("Slide", false);
        }
    }

    override protected void OnAwake()
    {
        _homeLoc = new Vector2(position.pixelInset.x, position.pixelInset.y);
    }

    IEnumerator Slide(bool isOpening)
    {
        float t = 0;

        Vector2 startPos;
        Vector2 endPos;

        if (isOpening)
        {
            startPos = _homeLoc + closedOffset;
            endPos = _homeLoc;
        }
        else
        {
            startPos = _homeLoc;
            endPos = _homeLoc + closedOffset;

            if (WindowSlidOpenEvent != null)
            {
                WindowSlidOpenEvent(false);
            }
        }

        while (t < 1)
        {
            // With speed 5 the loop ends after about 0.2 seconds; Lerp clamps t above 1 to the end
            // point.
            t += Time.deltaTime * speed;
            Vector2 currentPos = Vector2.Lerp(startPos, endPos, t);
            position.pixelInset.x = currentPos.x;
            position.pixelInset.y = currentPos.y;

            yield return null;
        }

        if (!isOpening)
        {
            Hide();
        }
		else if (WindowSlidOpenEvent != null)
		{
			WindowSlidOpenEvent(true);
		}
    }
}
