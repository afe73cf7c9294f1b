/*
 * Writes the current game seed into this object's Text once, at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopluateGameSeedText : MonoBehaviour
{
    private void Start()
    {
        Text text = GetComponent<Text>();
        text.text = "Seed: " + SaveMaster.instance.gameSeed;
    }
}
