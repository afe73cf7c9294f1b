using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One mark icon: shows a mark texture of the map, with the texture's name as its ID.
/// </summary>
public class IslandIcon : MonoBehaviour
{
    public string iconID;
    [Tooltip("The image showing the icon; the RawImage on this object when unset.")]
    public RawImage iconImage;

    void Awake()
    {
        if (iconImage == null)
        {
            iconImage = GetComponent<RawImage>();
        }
    }
}
