/*
 * Base for inspection windows that let the player choose a count and submit it. Showing the window
 * resets the counter, every count change is mirrored into an optional text label, and Submit runs
 * the subclass hook OnSubmit before hiding. Subclasses report the chosen object and count through
 * NotifySubmitObservers, which raises submitEvent.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class CountSelectionInspectionUI : InspectionWindow
{
    public Count countScript;

    public Text countText;

    public event Action<object, int> submitEvent;

    public void Submit()
    {
        // The hook runs before Hide, so subclasses still see the window's current data and count.
        OnSubmit();
        Hide();
    }

    protected override void Start()
    {
        base.Start();

        countScript.countChangedEvent += OnCountChanged;
    }

    protected void NotifySubmitObservers(object obj, int num)
    {
        if (submitEvent != null)
        {
            submitEvent(obj, num);
        }
    }

    protected virtual void OnSubmit()
    {
    }

    protected override void OnShow(object data)
    {
        base.OnShow(data);
        // Every time the window opens, it starts from a fresh count.
        countScript.Reset();
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    protected virtual void OnCountChanged(int newCount)
    {
        // The label is optional; without it the count changes silently.
        if (countText)
        {
            countText.text = newCount.ToString();
        }
    }
}
