/*
 * Applies the chosen color to a journal element UI, which must be assigned.
 */
using UnityEngine;

public class SetJournalElementColorAction : MonoBehaviour, IAction
{
    public JournalElementUI journalElementUI;
    public Color color = Color.black;

    public void DoAction(object o)
    {
        journalElementUI.color = color;
    }
}
