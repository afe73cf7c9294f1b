using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One line on a journal page. A line that opens a section of its own is drawn in the journal's
/// link colour and opens that section when clicked; other lines are drawn in the current ink
/// colour.
/// </summary>
public class JournalElementUI : MonoBehaviour
{
    [Tooltip("The line's text; found in the children when unset.")]
    public Text text;

    JournalElement _element;

    public JournalElement element
    {
        get { return _element; }
        set
        {
            _element = value;
            text.text = _element.text;
            color = linkedSection != null ? PlayerJournalUI.instance.linkColor : PlayerJournalUI.instance.currentInkColor;
        }
    }

    public Color color
    {
        get { return text.color; }
        set { text.color = value; }
    }

    /// <summary>
    /// The section this line opens, or null.
    /// </summary>
    JournalSection linkedSection
    {
        get
        {
            if (_element != null && _element.childCount > 0)
            {
                return _element.children[0] as JournalSection;
            }
            return null;
        }
    }

    void Awake()
    {
        if (text == null)
        {
            text = GetComponentInChildren<Text>();
        }
        Button button = GetComponent<Button>();
        if (button != null)
        {
            button.onClick.AddListener(OpenLinkedSection);
        }
    }

    /// <summary>
    /// Turns the journal to the section this line opens, if it opens one.
    /// </summary>
    public void OpenLinkedSection()
    {
        if (linkedSection != null)
        {
            PlayerJournal.instance.currentSection = linkedSection;
        }
    }
}
