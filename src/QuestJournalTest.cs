/*
 * Finds a QuestJournalEntryNode in root by nodeKey, adds one replacement to it and prints the
 * resulting text.
 */
using UnityEngine;

public class QuestJournalTest : MonoBehaviour 
{
    public KeyTreeRoot root;
    public string nodeKey;
    public string textDataKey;
    public string replacementString;

    public void RunTest()
    {
        var node = root.GetNode<QuestJournalEntryNode>(nodeKey);
        if(node)
        {
            // Each run appends another pair, so repeated runs pile up duplicates, and the first
            // one is the one applied.
            node.AddReplacementValue(textDataKey, replacementString);

            print(node.text);
        }
    }
}
