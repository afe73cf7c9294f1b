/*
 * Exposes the most recently awakened tree root through a static instance field.
 */
using UnityEngine;

public class QuestJournalEntryTree : SavableKeyTreeRoot {
    public static QuestJournalEntryTree instance;
    protected override void Awake() {
        instance = this;
        base.Awake();
    }
}
