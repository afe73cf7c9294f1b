using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Rest window: rest for the chosen number of hours, or until the next sunrise or sunset. The
/// caller sets the count range and the callbacks before showing it.
/// </summary>
public class RestInspectionUI : InspectionWindow
{
    public Count countScript;
    public Text countText;
    public Text restUntilButtonText;

    /// <summary>
    /// Called with the chosen hours when the rest button is pressed.
    /// </summary>
    public Action<int> restButtonPressedEvent;
    public Action restUntilButtonPressedEvent;

    public static RestInspectionUI instance;

    public string restUntilButtonLabel
    {
        get { return restUntilButtonText.text; }
        set { restUntilButtonText.text = value; }
    }

    /// <summary>
    /// The window closes before the callback runs.
    /// </summary>
    public void RestButtonPressed()
    {
        Hide();

        if (restButtonPressedEvent != null)
        {
            restButtonPressedEvent(countScript.val);
        }
    }

    public void RestUntilButtonPressed()
    {
        Hide();

        if (restUntilButtonPressedEvent != null)
        {
            restUntilButtonPressedEvent();
        }
    }

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    protected override void Start()
    {
        base.Start();
        countScript.countChangedEvent += OnCountChanged;
    }

    /// <summary>
    /// The count keeps the value the caller gave it; only the text is brought up to date.
    /// </summary>
    protected override void OnShow(object data)
    {
        base.OnShow(data);
        OnCountChanged(countScript.val);
    }

    private void OnCountChanged(int newCount)
    {
        if (countText)
        {
            countText.text = newCount.ToString();
        }
    }
}
