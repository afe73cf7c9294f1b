/*
 * Every change to replacementValues goes through its setter, appending included, so each one
 * raises the node update event that tree-built journals rebuild on. Saving stores the replacement
 * list under the key plus the suffix "replacementValues", wrapped in a private serializable class.
 * Loading restores the list only when the stored value is that wrapper.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A key tree node holding the text of one journal entry. Text may come from a text asset or from the entry text,
/// and any "[[key]]" placeholder in it is swapped for its replacement value.
/// </summary>
public class QuestJournalEntryNode : KeyTreeNode
{
    public TextAsset entryTextAsset;
    public bool placeOnNewPage;

    private KeyValuePair<string, string>[] _replacementValues;
    [SerializeField]
    private string _entryText;

    public KeyValuePair<string, string>[] replacementValues
    {
        get
        {
            return _replacementValues;
        }
        set
        {
            _replacementValues = value;
            NotifyUpdateObservers();
        }
    }

    /// <summary>
    /// The entry text, or the object's name when no entry text is set.
    /// </summary>
    public string entryText
    {
        get
        {
            // Falls back to the GameObject's name when no entry text was entered.
            return _entryText.Length > 0 ? _entryText : name;
        }
        set
        {
            _entryText = value;
        }
    }

    public string text
    {
        get
        {
            string result = GetTextFromBestSource();
            if (replacementValues != null)
            {
                // Replacements run in list order on the running result. For "Find [[item]]" with
                // ("item", "the [[place]] key") followed by ("place", "red"), the result is "Find
                // the red key".
                foreach (var replacement in replacementValues)
                {
                    result = result.Replace("[[" + replacement.Key + "]]", replacement.Value);
                }
            }
            return result;
        }
    }

    private string GetTextFromBestSource()
    {
        // An assigned text asset always takes priority over entryText.
        if (entryTextAsset != null)
        {
            return entryTextAsset.text;
        }
        return entryText;
    }

    public void AddReplacementValue(string key, string value)
    {
        AddReplacementValue(new KeyValuePair<string, string>(key, value));
    }

    public void AddReplacementValue(KeyValuePair<string, string> replacement)
    {
        // Builds a new array instead of editing in place so the setter runs and observers hear of
        // it. Duplicate keys are kept, and the earliest one wins because its placeholder is gone
        // after the first replacement.
        var values = new List<KeyValuePair<string, string>>();
        if (replacementValues != null)
        {
            values.AddRange(replacementValues);
        }
        values.Add(replacement);
        replacementValues = values.ToArray();
    }

    public override void LoadFromDictionary(Dictionary<string, object> data)
    {
        base.LoadFromDictionary(data);
        object loadValue;
        // A missing entry or one of another type leaves the current values unchanged.
        if (data.TryGetValue(key + "replacementValues", out loadValue))
        {
            var values = loadValue as QuestJournalEntryNodeReplacementValues;
            if (values != null)
            {
                replacementValues = values.replacementValues;
            }
        }
    }

    public override void SaveToDictionary(Dictionary<string, object> data)
    {
        // Nodes without a key save neither their boolean nor their replacements.
        if (!string.IsNullOrEmpty(key))
        {
            base.SaveToDictionary(data);
            data.Add(key + "replacementValues", new QuestJournalEntryNodeReplacementValues(replacementValues));
        }
    }

    [System.Serializable]
    private class QuestJournalEntryNodeReplacementValues
    {
        public KeyValuePair<string, string>[] replacementValues;

        /// <summary>
        /// The wrapper type is what LoadFromDictionary checks for when it reads the value back.
        /// </summary>
        public QuestJournalEntryNodeReplacementValues(KeyValuePair<string, string>[] kvpArray)
        {
            replacementValues = kvpArray;
        }
    }
}
