/*
 * Opens the player journal on a notes section for the map node selected in the edit panel,
 * creating that section under the container's root the first time.
 */
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.UI;

public class OpenMapNotes : MonoBehaviour
{

    public NodeEditPanel nodeEditPanel;
    public JournalSectionContainer sectionContainer;

    public void Open()
    {
        // The node's position string is the section key, so nodes at the same position share
        // notes.
        string id = nodeEditPanel.selectedMapNode.position.ToString();

        JournalSection section = sectionContainer.GetSection(sectionContainer.rootSection, id);
        if(section == null)
        {
            section = sectionContainer.CreateSection(sectionContainer.rootSection, id);
        }
        sectionContainer.section = section;
        PlayerJournal.instance.sectionContainer = sectionContainer;
        PlayerJournalUI.instance.Show();
    }
}
