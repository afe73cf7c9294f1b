/*
 * A tab whose selected property scales selectedImage up to imageScalar or back to 1, runs the
 * select or deselect action object, and then raises selectedStateChangedEvent. As an IAction,
 * DoAction selects the tab.
 */
using System;
using UnityEngine;

public class TabUI : MonoBehaviour, IAction
{
    public GameObject selectActions;
    public GameObject deselectActions;
    public Transform selectedImage;

    public float imageScalar = 1.5f;

    private bool _selected;

    public event Action<TabUI, bool> selectedStateChangedEvent;

    public bool selected
    {
        get { return _selected; }
        set
        {
            // Setting the same value does nothing, so the actions and the event fire only on real
            // changes.
            if (_selected == value) return;

            _selected = value;

            if (selectedImage)
            {
                selectedImage.localScale = value
                    ? new Vector3(imageScalar, imageScalar, imageScalar)
                    : new Vector3(1, 1, 1);
            }

            if (value && selectActions)
            {
                selectActions.RunActions();
            }
            else if (!value && deselectActions)
            {
                deselectActions.RunActions();
            }

            if (selectedStateChangedEvent != null)
            {
                selectedStateChangedEvent(this, value);
            }
        }
    }

    public void DoAction(object o)
    {
        selected = true;
    }
}
