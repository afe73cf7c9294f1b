using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The inventory screen, reachable through a static instance, with its tabs listed by key.
/// </summary>
public class InventoryUI : UIElement
{
    /// <summary>
    /// Tab objects by key, built from the inspector list on first use. A repeated key keeps the last
    /// entry.
    /// </summary>
    [Serializable]
    public class TabDictionary
    {
        [Serializable]
        public class Entry
        {
            public string key;
            public GameObject gameObject;
        }

        public Entry[] entries = new Entry[0];

        private Dictionary<string, GameObject> _gameObjects;

        public Dictionary<string, GameObject> gameObjects
        {
            get
            {
                if (_gameObjects == null)
                {
                    _gameObjects = new Dictionary<string, GameObject>();

                    foreach (Entry entry in entries)
                    {
                        _gameObjects[entry.key] = entry.gameObject;
                    }
                }

                return _gameObjects;
            }
        }
    }

    public static InventoryUI instance;

    [Tooltip("Inventory tabs by key, for EnableInventoryTabAffix")]
    public TabDictionary tabDictionary = new TabDictionary();

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }
}
