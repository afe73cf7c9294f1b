/*
 * Builds the journal section from a hierarchy of QuestJournalEntryNode components, starting at
 * firstSection. Start builds it once and then subscribes to rootNode.treeUpdatedEvent. The handler
 * only sets a dirty flag, and the next read of section does the rebuild, so many tree updates
 * between reads cost one rebuild. Each rebuild assigns a new section object, which raises the base
 * class update notification.
 */
using UnityEngine;


public class KeyTreeJournalSectionContainer : JournalSectionContainer
{
    public QuestJournalEntryTree rootNode;
    public QuestJournalEntryNode firstSection;
    /// <summary>
    /// Set by tree updates and cleared by the section getter just before it rebuilds.
    /// </summary>
    private bool _dirty;
    protected override void Start()
    {
        base.Start();
        // rootNode and firstSection must be assigned, or Start throws before subscribing.
        GenerateSectionFromTree();
        rootNode.treeUpdatedEvent += TreeUpdatedEventHandler;
    }

    public void GenerateSectionFromTree()
    {
        // A null parent gives a top-level section that hangs under no element.
        var section = CreateSection(null);
        section.text = firstSection.entryText;
        GenerateSectionContents(firstSection, section);
        this.section = section;
    }

    public override JournalSection section
    {
        get
        {
            if (_dirty)
            {
                // Cleared first, so one read performs one rebuild for any number of earlier
                // updates.
                _dirty = false;
                GenerateSectionFromTree();
            }
            return base.section;
        }

        set
        {
            base.section = value;
        }
    }

    void GenerateSectionContents(QuestJournalEntryNode entryNode, JournalSection section)
    {
        JournalElement journalEntry = new JournalElement();
        journalEntry.parent = section;
        // Only direct child transforms are walked; an inactive node is skipped along with its
        // whole subtree, and transforms without the component are ignored.
        foreach (Transform child in entryNode.transform)
        {
            var node = child.GetComponent<QuestJournalEntryNode>();
            if (node && node.nodeActive)
            {
                // Handle page breaks
                if (node.placeOnNewPage)
                {
                    journalEntry = new JournalElement();
                    journalEntry.parent = section;
                }

                JournalElement newJournalEntry = new JournalElement();
                newJournalEntry.parent = journalEntry;
                newJournalEntry.text = node.text;
                // A node that has child transforms gets its own nested section, filled recursively
                // from those children.
                if (child.childCount > 0)
                {
                    var newSection = CreateSection(newJournalEntry);
                    GenerateSectionContents(node, newSection);
                }
            }
        }
    }

    public void MarkDirty()
    {
        _dirty = true;
    }

    void TreeUpdatedEventHandler(KeyTreeRoot root)
    {
        MarkDirty();
    }
    JournalSection CreateSection(JournalElement parent)
    {
        // Links the new section to its entry through the parent property and copies
        // playerEditable.
        return new JournalSection { parent = parent, playerEditable = playerEditable };
    }
}
