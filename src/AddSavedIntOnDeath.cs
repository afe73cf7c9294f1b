/*
 * Records an integer under a saved key, through SaveFlags.SaveIntToList, when the sibling GameUnit
 * raises its death event.
 */
using UnityEngine;

[RequireComponent(typeof(GameUnit))]
public class AddSavedIntOnDeath : MonoBehaviour {
    public string key;
    public int val;
	// Use this for initialization
	void Start () {
        GetComponent<GameUnit>().deathEvent += OnDeath;
    }

    private void OnDeath() {
        SaveFlags.instance.SaveIntToList(key, val);
    }
}
