/*
 * Completes a quest, falling back to a Quest on this object when none is assigned. With neither,
 * nothing happens.
 */
using UnityEngine;

public class CompleteQuestAction : MonoBehaviour, IAction {

    public Quest quest;

    public void DoAction(object o)
    {
        if (quest == null)
        {
            quest = GetComponent<Quest>();
        }
        if (quest != null)
        {
            quest.CompleteQuest();
        }
    }
}
