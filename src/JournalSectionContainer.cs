/*
 * Holds the journal section currently on show and creates a default one titled with
 * mainSectionTitle the first time it is read. Assigning a different section runs the
 * OnSectionUpdated hook and then raises sectionUpdatedEvent. The helper methods build and search a
 * three-level layout. A section's children are elements, each element holds entries, and a
 * sub-section hangs as the first child of its entry. TurnPage and PreviousSection act on the
 * current section, and going back works by reassigning section so that listeners fire.
 */
using UnityEngine;
using System;

public class JournalSectionContainer : MonoBehaviour 
{
    [SerializeField]
    string _mainSectionTitle;


    /// <summary>
    /// Backing field filled lazily by the section getter; it stays null until section is first read
    /// or set.
    /// </summary>
    private JournalSection _section;
    /// <summary>
    /// Copied into a section only when the getter creates one, so changing it later does not alter
    /// an existing section.
    /// </summary>
    public bool playerEditable = true;

    public event Action<JournalSectionContainer> sectionUpdatedEvent;

    public JournalSection rootSection
    {
        get
        {
            // Reading section may create the default section; the as cast yields null when the
            // root is not a JournalSection.
            if (section != null)
            {
                return section.root as JournalSection;
            }
            return null;
        }
    }

    public virtual string mainSectionTitle
    {
        get
        {
            return _mainSectionTitle;
        }
        set
        {
            _mainSectionTitle = value;
        }
    }

    public virtual JournalSection section
    {
        get
        {
            if (_section == null)
            {
                _section = new JournalSection();
                _section.playerEditable = playerEditable;
                _section.text = mainSectionTitle;
            }

            return _section;
        }
        set
        {
            // Reassigning the same instance does nothing, so listeners hear only real changes;
            // assigning null clears the field and the next read builds a fresh default section.
            if (value != _section)
            {
                _section = value;
                NotifySectionUpdatedListeners();
            }
        }
    }

    public void TurnPage(int direction)
    {
        if (this.AssertNotNull(section))
        {
            // No range check here: the section receives the raw sum, so index 2 with direction -1
            // becomes 1.
            section.currentPagesIndex += direction;
        }
    }
    public void PreviousSection()
    {
        if (this.AssertNotNull(section))
        {
            var parent = section.parentSection;
            // A top-level section has no parent, so nothing changes and no notification goes out.
            if (parent != null)
            {
                section = parent;
            }
        }
    }

    public void NotifySectionUpdatedListeners()
    {
        // The override hook runs before outside subscribers, so subclass work such as saving
        // happens first.
        OnSectionUpdated();
        if (sectionUpdatedEvent != null)
        {
            sectionUpdatedEvent(this);
        }
    }

    public JournalElement GetElement(JournalSection parent, string text)
    {
        if (parent == null)
        {
            return null;
        }

        // Searches exactly two levels below parent, its elements and then their entries; deeper
        // sections are not visited and the first match wins.
        foreach (var element in parent.children)
        {
            foreach (var grandChild in element.children)
            {
                if (grandChild.text == text)
                {
                    return grandChild;
                }
            }
        }

        return null;
    }

	public JournalSection GetSection(JournalSection parent, string text)
	{
		if (parent == null)
		{
			return null;
		}
		// otherwise, get the element containing our section
		var e = GetElement (parent, text);
		// Mirrors CreateSection's layout by returning the entry's first child; null when there is
		// no entry, the entry has no children, or that child is not a JournalSection.
		if (e != null) {
			if (e.children.Length > 0) {
				return e.children [0] as JournalSection;
			}
		} 
					
		return null;
	}
    public JournalElement CreateEntry(JournalSection parent, string text)
    {
        JournalElement lastChild = null;
        // parent must be non-null because its children are read directly. The entry goes into the
        // first element with fewer than 16 children; with elements holding 16 and 3, it lands in
        // the second.
        foreach (var element in parent.children)
        {
            if (element.childCount < 16)
            {
                lastChild = element;
                break;
            }
        }

        if (lastChild == null)
        {
            lastChild = new JournalElement();
            parent.AddChild(lastChild);
        }

        var newEntry = new JournalElement();
        newEntry.text = text;
        lastChild.AddChild(newEntry);

        return newEntry;
    }

    public JournalSection CreateSection(JournalSection parent, string text)
    {
        // The new section becomes the only child of a fresh entry, which is the shape GetSection
        // reads back.
        var element = CreateEntry(parent, text);
        var section = new JournalSection();
        
        element.AddChild(section);

        return section;
    }
    /// <summary>
    /// Called when the section or a line within the section has been updated. Intended for ovveride in descendent classes for additional behaviors.
    /// </summary>
    protected virtual void OnSectionUpdated()
    {

    }

    protected virtual void Awake()
    {
		
    }

    protected virtual void Start()
    {
		
    }
}
