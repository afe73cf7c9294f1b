using UnityEngine;

/// <summary>
/// Colours that item UI uses for each rarity, listed in ItemRarity order.
/// </summary>
public class ItemUIMaster : MonoBehaviour
{
    [Tooltip("Slot and icon highlight per rarity, in ItemRarity order")]
    public Color[] rarityHighlightColors = { Color.white, Color.green, Color.blue, new Color(1f, 0.5f, 0f) };

    [Tooltip("Item name text colour per rarity, in ItemRarity order")]
    public Color[] rarityNameColors = { Color.white, Color.green, Color.blue, new Color(1f, 0.5f, 0f) };

    public static ItemUIMaster instance;

    public Color GetRarityHighlightColor(ItemRarity rarity)
    {
        return GetColor(rarityHighlightColors, rarity);
    }

    public Color GetRarityNameColor(ItemRarity rarity)
    {
        return GetColor(rarityNameColors, rarity);
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A rarity beyond the end of the list gets white.
    /// </summary>
    private static Color GetColor(Color[] colors, ItemRarity rarity)
    {
        int index = (int)rarity;

        if (colors != null && index >= 0 && index < colors.Length)
        {
            return colors[index];
        }

        return Color.white;
    }
}
