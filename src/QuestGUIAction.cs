/*
 * Toggles the quest GUI: it hides the GUI when visible, or loads this quest into it and shows it.
 */
using UnityEngine;

public class QuestGUIAction : MonoBehaviour, IAction {
    public Quest quest;

    public void DoAction (object o) {
        // A local copy is used so a quest found among the children is never written back to the
        // field.
        Quest quest = this.quest;
        if (quest == null) {
            quest = GetComponentInChildren<Quest> ();
        }
        if (quest != null) {
            // While the GUI is visible, any call hides it, whichever quest it shows.
            if (QuestGUI.instance.guiGameObject.activeInHierarchy) {
                QuestGUI.instance.Hide ();
            } else {
                QuestGUI.instance.SetQuest (quest);
                QuestGUI.instance.Show ();
            }
        }
    }
}
