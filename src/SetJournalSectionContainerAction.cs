/*
 * Running the action replaces the journal's section container with the configured target section.
 */
using UnityEngine;

public class SetJournalSectionContainerAction : MonoBehaviour, IAction
{
    public PlayerJournal journal;
    public JournalSectionContainer targetSection;

    public void DoAction(object o)
    {
        journal.sectionContainer = targetSection;
    }
}
