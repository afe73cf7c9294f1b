/*
 * Passes when the quest is available, flipped by not; a missing quest yields not.
 */
using UnityEngine;

public class QuestAvailableCondition : Condition {

	public Quest quest;
	public bool not;

	public override bool OnCheckCondition (object o) {
		if (quest != null) {
			return quest.isQuestAvailable ^ not;
		}
		return not;
	}
}
