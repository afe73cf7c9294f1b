/*
 * Passes when the journal's current section is player editable. not inverts the result, but a
 * missing journal fails.
 */
using UnityEngine;

public class JournalSectionEditableCondition : Condition
{
    public bool not;

    public override bool OnCheckCondition(object o)
    {
        if (PlayerJournal.instance)
        {
            return PlayerJournal.instance.currentSection.playerEditable ^ not;
        }
        return false;
    }
}
