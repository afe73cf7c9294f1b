/*
 * Saves and loads the state of every KeyTreeNode below this root as one dictionary through
 * SaveSerializer. The entry is named by the prefix, then "KeyTreeRoot", then this root's key.
 * Awake registers it with SaveMaster.
 */
using UnityEngine;
using System.Collections.Generic;

public class SavableKeyTreeRoot : KeyTreeRoot, ISavable
{
    protected override void Awake()
    {
        base.Awake();
        SaveMaster.RegisterSavable(this);
    }

    public void OnSave(string prefix)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();

        // By default GetComponentsInChildren includes this object and skips inactive GameObjects.
        KeyTreeNode[] nodes = GetComponentsInChildren<KeyTreeNode>();
        foreach(var node in nodes)
        {
            node.SaveToDictionary(data);
        }

        SaveSerializer.Save(data, prefix + "KeyTreeRoot" + key);
    }

    public void OnLoad(string prefix)
    {
        RebuildNodeDictionary();

        var data = SaveSerializer.Load<Dictionary<string, object>>(prefix + "KeyTreeRoot" + key);

        // the save file may not be there yet.
        if(data != null)
        {
            KeyTreeNode[] nodes = GetComponentsInChildren<KeyTreeNode>();
            foreach(var node in nodes)
            {
                // Ancestors load before their descendants, so a parent saved as false is switched
                // back on when a child loads as true.
                node.LoadFromDictionary(data);
            }
        }
    }

    public void OnDeleteSave(string prefix)
    {
        SaveSerializer.Delete(prefix + "KeyTreeRoot" + key);
    }
}
