/*
 * Each time the node edit panel refreshes, runs one of two action sets depending on whether the
 * journal has content for the selected map node.
 */
using UnityEngine;

public class MapJournalButtonUI : MonoBehaviour
{
	public OpenMapNotes openMapNotes;
	public NodeEditPanel nodeEditPanel;
	public GameObject entryExistsActions;
	public GameObject entryDoesNotExistActions;

	private void Start()
	{
		nodeEditPanel.OnRefreshEditPanel += OnRefreshEditPanel;
	}

	private void OnRefreshEditPanel()
	{
		if (DoesNonEmptyEntryExist())
		{
			if (entryExistsActions)
			{
				entryExistsActions.RunActions();
			}
		}
		else
		{
            if(entryDoesNotExistActions)
			{
				entryDoesNotExistActions.RunActions();
			}
		}
	}

    bool DoesNonEmptyEntryExist()
    {
        // The section is looked up by the string form of the node's position, starting from the
        // root section.
        string positionTag = openMapNotes.nodeEditPanel.selectedMapNode.position.ToString();
        JournalSection section = openMapNotes.sectionContainer.GetSection(openMapNotes.sectionContainer.rootSection, positionTag);
        // Content means the section's first child has children of its own; a missing section or an
        // empty first child counts as no entry.
        if (section != null && section.childCount > 0 && section.children[0].childCount > 0)
        {
            return true;
        }
        return false;
    }
}
