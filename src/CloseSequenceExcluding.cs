using UnityEngine;
using System.Linq;

/// <summary>
/// Conditionally closes the next element in the sequence if it is not excluded.
/// </summary>
public class CloseSequenceExcluding : MonoBehaviour, IAction
{
    public UICloseSequence closeSequence;
    public UIElement[] exclude;

    public void DoAction(object o)
    {
        if (closeSequence == null)
        {
            Debug.LogError("CloseSequenceExcluding requires close sequence reference", this);
            return;
        }

        UIElement nextInSequence = closeSequence.GetNextInSequence();
        // Does nothing when the sequence is empty or its next element is listed in exclude.
        if (nextInSequence != null && !exclude.Contains(nextInSequence))
        {
            closeSequence.DoAction(o);
        }
    }
}
