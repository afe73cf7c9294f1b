using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The marks shown on a node of the map grid: one IslandIcon, made from iconPrefab, per mark the
/// node carries.
/// </summary>
public class GUIMapNode : MonoBehaviour
{
    public GameObject iconPrefab;
    [Tooltip("Parent of the icons; this object when unset.")]
    public Transform iconHolder;

    public List<IslandIcon> islandIcons = new List<IslandIcon>();

    /// <summary>
    /// Replaces the icons shown with one per mark. A mark with no icon texture on the map is not
    /// shown.
    /// </summary>
    public void ShowMarks(List<string> marks, Map map)
    {
        foreach (IslandIcon icon in islandIcons)
        {
            Destroy(icon.gameObject);
        }
        islandIcons.Clear();

        Transform holder = iconHolder != null ? iconHolder : transform;
        foreach (string mark in marks)
        {
            Texture2D texture;
            if (map.markTextures.TryGetValue(mark, out texture))
            {
                GameObject iconObject = Instantiate(iconPrefab) as GameObject;
                iconObject.transform.SetParent(holder, false);
                IslandIcon icon = iconObject.GetComponentInChildren<IslandIcon>();
                icon.iconID = mark;
                icon.iconImage.texture = texture;
                islandIcons.Add(icon);
            }
        }
    }
}
