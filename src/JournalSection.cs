using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A section of the journal, shown two pages at a time. Its children are its pages.
/// </summary>
public class JournalSection : JournalElement
{
    public bool playerEditable = true;

    int _currentPagesIndex;

    /// <summary>
    /// The two-page spread shown: 0 shows pages 0 and 1, 1 shows pages 2 and 3. Kept within the
    /// spreads the section has.
    /// </summary>
    [JsonIgnore]
    public int currentPagesIndex
    {
        get { return _currentPagesIndex; }
        set { _currentPagesIndex = Mathf.Clamp(value, 0, Mathf.Max(0, (childCount - 1) / 2)); }
    }

    /// <summary>
    /// The left and right page of the current spread; a page the section does not have is null.
    /// </summary>
    [JsonIgnore]
    public JournalElement[] currentPages
    {
        get
        {
            JournalElement[] pages = children;
            int left = currentPagesIndex * 2;
            return new JournalElement[]
            {
                left < pages.Length ? pages[left] : null,
                left + 1 < pages.Length ? pages[left + 1] : null
            };
        }
    }

    /// <summary>
    /// The section holding the line that opens this one, or null for a top section.
    /// </summary>
    [JsonIgnore]
    public JournalSection parentSection
    {
        get
        {
            JournalElement element = parent;
            while (element != null && !(element is JournalSection))
            {
                element = element.parent;
            }
            return element as JournalSection;
        }
    }
}
