using UnityEngine;
using System.Xml.Serialization;

// This is a silly and unnecessary class
public class PlayerItemContainer : SavableItemContainer
{
    /// <summary>
    /// Player-owned container that can also be saved.
    /// </summary>
    public bool canHotkeyItems = true;
}
