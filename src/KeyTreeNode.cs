/*
 * Keeps one key and one boolean on a node in a transform hierarchy. Setting nodeActive always
 * raises nodeUpdatedEvent, even when the value does not change. Loading a true value also switches
 * on every ancestor up to the first transform that lacks a KeyTreeNode, and each switch raises
 * that ancestor's event. Subclasses add their own saved fields by overriding the two dictionary
 * methods and calling the base versions.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A MonoBehavior used to create an editable system of boolean/parent controls for things in the journal.
/// This class also implements IDictionarySaveData for saving its state into a dictionary.
/// For example: a node with the key "baseInput" saves "baseInputnodeActive" : false
/// </summary>
public class KeyTreeNode : MonoBehaviour, IDictionarySaveData
{
    #region Editor Variables
    [SerializeField]
    private string _key; //! Contains the descriptor used to look-up a boolean from the dictionary of booleans.
    [SerializeField]
    private bool _nodeActive;
    #endregion

    #region Events
    /// <summary>
    /// Programs an observer pattern where a KeyTreeRoot subscribes to a KeyTreeNode, allowing other functions to trigger when bool values change.
    /// </summary>
    public event Action<KeyTreeNode> nodeUpdatedEvent;
    #endregion

    #region Getters and Setters
    public virtual string key
    {
        get
        {
            return _key;
        }
        set
        {
            _key = value;
        }
    }

    /// <summary>
    /// Exposes the boolean value of every node and notifies observers when it is set.
    /// </summary>
    public bool nodeActive
    {
        get
        {
            return _nodeActive;
        }
        set
        {
            // No equality check, so writing the same value still notifies every observer.
            _nodeActive = value;
            // Notify everyone that a boolean has changed and is ready to be read
            NotifyUpdateObservers();
        }
    }
    #endregion

    #region Unity Methods
    protected virtual void Start()
    {

    }

    /// <summary>
    /// Called only once during initialization. Intended for override in descendent classes.
    /// </summary>
    protected virtual void Awake()
    {
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// May appear confusing, but the variables literally climb the parent tree to set the boolean values of parents high enough in the tree to be able to run a dependent function.
    /// </summary>
    public void SetParentsActive()
    {
        // Starts at the immediate parent and stops at the first ancestor without a KeyTreeNode, so
        // nodes above such a gap stay untouched.
        for (Transform node = transform.parent; node != null; node = node.parent)
        {
            KeyTreeNode parentNode = node.GetComponent<KeyTreeNode>();
            if (parentNode != null)
            {
                parentNode.nodeActive = true;
            }
            else
            {
                break;
            }
        }
    }
		
    /// <summary>
    /// Writes the boolean value of this node into the dictionary under its key.
    /// </summary>
    public virtual void SaveToDictionary(Dictionary<string, object> data)
    {
        // Nodes with a null or empty key save nothing; Dictionary.Add throws if two nodes share a
        // key in one save.
        if (!string.IsNullOrEmpty(key))
        {
            data.Add(key + "nodeActive", nodeActive);
        }
    }

    /// <summary>
    /// Sets the boolean value of this node from the dictionary based on its key.
    /// </summary>
    public virtual void LoadFromDictionary(Dictionary<string, object> data)
    {
        object loadValue;
        // A missing entry leaves the node as it is; the cast throws if the stored value is not a
        // bool.
        if (data.TryGetValue(key + "nodeActive", out loadValue))
        {
            nodeActive = (bool)loadValue;
            // A loaded false never deactivates parents; only true values spread upward.
            if (nodeActive)
            {
                SetParentsActive();
            }
        }
    }

    /// <summary>
    /// Notifies KeyTreeRoot parent listeners whenever a boolean in the tree is changed to a value.
    /// </summary>
    protected void NotifyUpdateObservers()
    {
        if (nodeUpdatedEvent != null)
        {
            nodeUpdatedEvent(this);
        }
    }
    #endregion
}
