/*
 * Builds a static lookup from item rarity to a GUI style out of the rarityColors set on the
 * component; lookups return null until Awake has filled it or for a rarity with no entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemMaster : MonoBehaviour {

    public ItemRarityColor[] rarityColors;
    private static Dictionary<ItemRarity, GUIStyle> _rarityStyleDictionary = new Dictionary<ItemRarity, GUIStyle>();

    public static ItemMaster instance;

    public static GUIStyle GetRarityColor (ItemRarity rarity) {
        if(_rarityStyleDictionary.ContainsKey (rarity))
            return _rarityStyleDictionary[rarity];

        return null;
    }

    void Awake () {
        instance = this;

        foreach(ItemRarityColor itemRarityColor in rarityColors) {
            // Assignment by index lets a later entry with the same rarity overwrite an earlier
            // one.
            _rarityStyleDictionary[itemRarityColor.rarity] = itemRarityColor.style;
        }

    }

}

[System.Serializable]
public class ItemRarityColor {
    public ItemRarity rarity;
    public GUIStyle style;
}
