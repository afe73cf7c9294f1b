/*
 * When its button is pressed, logs island search results to the console using the IslandSearch
 * component on the same object: either every match from FindAll or the first match from Find.
 */
using UnityEngine;

public class IslandSearchDebugTool : BooleanSwitch 
{
    /// <summary>
    ///  whether to list all in console or only return the first found
    /// </summary>
    public bool listAll;

    #region Base class overrides
    protected override  void OnButtonPressed()
    {
        IslandSearch islandSearch = GetComponent<IslandSearch>();
        if (listAll)
        {
            GridPosition[] found = islandSearch.FindAll();
            foreach (GridPosition gridPos in found)
            {
                print(gridPos.ToStringCardinal());
            }
            if (found.Length == 0)
                Debug.Log("no islands found");
        }
        else
        {
            GridPosition gridPos;
            // Find may also run the search's FindActions on the match, so this debug press can
            // trigger them.
            bool found = islandSearch.Find(out gridPos);
            if (found)
            {
                Debug.Log(gridPos.ToStringCardinal());
            }
            else
                Debug.Log("No island found");
        }
    }
    #endregion
}
