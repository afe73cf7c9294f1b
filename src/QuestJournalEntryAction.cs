/*
 * Updates one node of the quest journal tree, chosen by nodeKey. It sets the node's active flag,
 * fills the node's key/value text replacements from the DoAction argument, and can activate the
 * node's parents. It then saves the tree. replacementKeys names the values: an enumerable argument
 * is paired with the keys position by position, and any other non-null argument is paired with the
 * first key only. If the tree instance or the node is missing, it only logs a message.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestJournalEntryAction : MonoBehaviour, IAction {
    public string nodeKey;

    public bool newActiveValue = true;
    public bool setParentsActiveValue = true;
    [Tooltip("A key array parallel to DoAction arguments")]
    public string[] replacementKeys;

    public virtual void DoAction(object o)
    {
        List<KeyValuePair<string, string>> repValueObjectsAsStrings = null;

        // Arrays of reference types such as object[] or string[] match here through covariance. A
        // string does not match, because it enumerates chars (value types), so a string falls
        // through to the single-value branch below.
        var repValueObjects = o as IEnumerable<object>;

        if(repValueObjects != null)
        {
            repValueObjectsAsStrings = CreateKVPList(repValueObjects);
        }
        
        if(QuestJournalEntryTree.instance != null)
        {
            var node = QuestJournalEntryTree.instance.GetNode<QuestJournalEntryNode>(nodeKey);
            if(node)
            {
                // The icon animation plays only when the node actually goes from inactive to
                // active, not when it was already active.
                if (node.nodeActive != newActiveValue)
                {
                    node.nodeActive = newActiveValue;
                    if (newActiveValue)
                    {
                        PlayerJournalUI.instance.AnimateAddEntryIcon();
                    }
                }

                // With no argument (o null), the node's existing replacement values are left as
                // they are.
                if(repValueObjectsAsStrings != null)
                {
                    node.replacementValues = repValueObjectsAsStrings.ToArray();
                }
                else if(o != null && replacementKeys.Length>0)
                {
                    // Only the first key is used. For example, keys {"item","count"} with o = 5
                    // give [item=5].
                    var kvp = new KeyValuePair<string, string>(replacementKeys[0], o.ToString());
                    node.replacementValues = new KeyValuePair<string, string>[] { kvp };
                }

                // Parents are activated on every call with both flags set, even if the node was
                // already active.
                if(setParentsActiveValue && newActiveValue)
                {
                    node.SetParentsActive();
                }

                // Saving happens on every successful lookup, even when nothing changed. The return
                // skips the failure log below.
                SaveMaster.Save(QuestJournalEntryTree.instance);
                return;
            }
        }

        Debug.Log("Failed to update QuestJournalEntryNode.", this);
    }

    /// <summary>
    /// Pairs each value with the key at the same index and converts it with ToString. It stops when
    /// the keys run out. For example, keys {"item","count"} with values {"shell", 3, true} give
    /// [item=shell, count=3], and true is dropped. Fewer values than keys give fewer pairs.
    /// </summary>
    private List<KeyValuePair<string, string>> CreateKVPList(IEnumerable<object> repValueObjects)
    {
        List<KeyValuePair<string, string>> repValuesAsStrings = null;
        if (repValueObjects != null)
        {
            repValuesAsStrings = new List<KeyValuePair<string, string>>();

            // convert objects to strings
            int valueId = 0;
            foreach (var obj in repValueObjects)
            {
                if (replacementKeys.Length > valueId)
                {
                    var kvp = new KeyValuePair<string, string>(replacementKeys[valueId], obj.ToString());
                    repValuesAsStrings.Add(kvp);
                }
                else
                {
                    break;
                }
                valueId++;
            }
        }

        return repValuesAsStrings;
    }
}
