/*
 * Each run hides the first shown element in closeSequence, so repeated runs close elements in
 * array order. HideNextInSequence reports whether anything was hidden.
 */
using UnityEngine;

public class UICloseSequence : MonoBehaviour, IAction
{
    public UIElement[] closeSequence;

    public virtual void DoAction(object o)
    {
        HideNextInSequence();
    }

    public bool HideNextInSequence()
    {
        var next = GetNextInSequence();

        if (next != null)
        {
            next.Hide();
            return true;
        }

        return false;
    }

    public UIElement GetNextInSequence()
    {
        foreach (var element in closeSequence)
        {
            if (element.shownState) return element;
        }

        return null;
    }
}
