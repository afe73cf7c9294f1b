/*
 * When the sibling GameUnit dies, writes val under key in SaveFlags, either adding it to the
 * stored integer or replacing it, depending on add.
 */
using UnityEngine;

[RequireComponent(typeof(GameUnit))]
public class SetIntFlagOnDeath : MonoBehaviour {
    public string key;
    public int val;
    public bool add;

    void Start() {
        GameUnit gameUnit = GetComponent<GameUnit>();
        gameUnit.deathEvent += OnDeath;
    }

    private void OnDeath() {
        if (add) {
            SaveFlags.instance.IncreaseInt(key, val);
        } else {
            SaveFlags.instance.SaveInt(key, val);
        }
    }
}
