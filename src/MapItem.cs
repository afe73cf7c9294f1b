/*
 * Describes the island a map points to. The position is found lazily through islandSearch, cached
 * in _gridPos, and written to and read from SaveData under a fixed key. A grid position of zero is
 * used throughout to mean no island is known, both in the cache and in the description text.
 */
using UnityEngine;

public class MapItem : MonoBehaviour, IDescription, ISavableData
{
    public string islandFoundPretext = "The map shows an island at location";
    public string islandNotFoundText = "The map is too faded to be deciphered. Useless.";
    public IslandSearch islandSearch;

    public GridPosition GetIslandPosition()
    {
        // A zero cache means no island is known yet, so the search runs again on every call until
        // it succeeds.
        if (_gridPos == GridPosition.zero)
        {
            print ("get island position: gridpos was 0.");
            GridPosition result;
            if (islandSearch.Find(out result))
            {
                print("found island at "+result);
                _gridPos = result;
                return result;
            }
            else
            {
                print ("didn't find island");
                // Returning zero on failure is how the description decides to show the faded text.
                return GridPosition.zero;
            }
        }
        else
        {
            print ("grid pos was not zero. It was "+_gridPos);
            return _gridPos;
        }
    }
    GridPosition _gridPos;
    #region IDescription implementation

    public string description 
    {
        get 
        {
            GridPosition result = GetIslandPosition();
            if (result == GridPosition.zero)
            {
                return string.Format("\n{0}", islandNotFoundText);
            }
            // A found island at (5,-2) produces a newline, then the pretext, a space, and that
            // position's ToString.
            return string.Format("\n{0} {1}", islandFoundPretext, GetIslandPosition().ToString());
        }
    }
    #endregion

    readonly string MAP_GRID_POSITION_SAVE_KEY = "MapGridPosition";
    
    public SaveData GetSaveData(SaveData data)
    {
        // data is passed by ref, so it may be replaced before objectData is written.
        SaveData.EnsureExistance(ref data);
        // A zero position is saved as well, and loading it leaves the map searching again on first
        // use.
        data .objectData[MAP_GRID_POSITION_SAVE_KEY] = _gridPos;
        print ("saved gridpos as "+ _gridPos.ToString());
        return data;
    }
    
    public void LoadSaveData(SaveData data)
    {
        if (data != null)
        {
            object val;
            if (data.objectData.TryGetValue(MAP_GRID_POSITION_SAVE_KEY, out val))
            {
                // Only a stored GridPosition is accepted; any other value leaves _gridPos as it
                // was.
                if (val is GridPosition)
                {
                    _gridPos = (GridPosition) val;
                    print ("loaded grid pos as "+ _gridPos.ToString());
                }
                else
                {
                    print ("grid position couldn't be converted from object");
                }
            }
            else
            {
                print ("data did not have an entry for the save key");
            }
        }
        else
        {
            print ("loaded data was null");
        }
    }
    
    /// <summary>
    /// Explicit interface implementation that exposes this component's own transform for
    /// IDescription.
    /// </summary>
    Transform IDescription.transform { get { return transform; } }
    
    
    void Start () 
    {
        
    }

}
