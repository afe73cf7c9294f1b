/*
 * Extends PlayerJournal with a reference to a KeyTreeRoot in questJournalTree.
 */
using UnityEngine;

public class QuestJournal : PlayerJournal 
{
    public KeyTreeRoot questJournalTree;

    public void GenerateMainSection()
    {
        
    }
}
