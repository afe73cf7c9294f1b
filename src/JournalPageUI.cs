using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One page of the open journal: a child made from the journal's element prefab for each line on
/// the page, in order.
/// </summary>
public class JournalPageUI : MonoBehaviour
{
    JournalElement _page;

    /// <summary>
    /// Setting the page replaces the lines shown; null shows an empty page.
    /// </summary>
    public JournalElement page
    {
        get { return _page; }
        set
        {
            _page = value;
            Refresh();
        }
    }

    void Refresh()
    {
        List<GameObject> oldLines = new List<GameObject>();
        foreach (Transform child in transform)
        {
            oldLines.Add(child.gameObject);
        }
        foreach (GameObject line in oldLines)
        {
            Destroy(line);
        }

        if (_page == null)
        {
            return;
        }

        foreach (JournalElement element in _page.children)
        {
            GameObject line = Instantiate(PlayerJournalUI.instance.elementPrefab) as GameObject;
            line.transform.SetParent(transform, false);
            line.GetComponent<JournalElementUI>().element = element;
        }
    }
}
