using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// A node of the journal tree: a section's pages are its children, a page's lines are the page's
/// children, and a line that opens a section of its own has that section as its child. Saved as
/// JSON; the parent links are not saved and are set again by SetParentReferences.
/// </summary>
public class JournalElement
{
    public string text;

    [JsonProperty("children")]
    List<JournalElement> _children = new List<JournalElement>();

    JournalElement _parent;

    [JsonIgnore]
    public JournalElement[] children
    {
        get { return _children.ToArray(); }
    }

    [JsonIgnore]
    public int childCount
    {
        get { return _children.Count; }
    }

    /// <summary>
    /// Setting the parent also moves the element into the new parent's children, at the end.
    /// </summary>
    [JsonIgnore]
    public JournalElement parent
    {
        get { return _parent; }
        set
        {
            if (_parent == value)
            {
                return;
            }
            if (_parent != null)
            {
                _parent._children.Remove(this);
            }
            _parent = value;
            if (_parent != null)
            {
                _parent._children.Add(this);
            }
        }
    }

    /// <summary>
    /// The top of the tree this element is in.
    /// </summary>
    [JsonIgnore]
    public JournalElement root
    {
        get
        {
            JournalElement element = this;
            while (element._parent != null)
            {
                element = element._parent;
            }
            return element;
        }
    }

    public void AddChild(JournalElement child)
    {
        child.parent = this;
    }

    /// <summary>
    /// Points every element below this one at its parent, as after loading.
    /// </summary>
    public void SetParentReferences()
    {
        foreach (JournalElement child in _children)
        {
            child._parent = this;
            child.SetParentReferences();
        }
    }
}
