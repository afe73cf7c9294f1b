/*
 * Fills an input field with one random noun followed directly by one random verb, with no
 * separator. It can be switched off with actionEnabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomTwoWordInputFieldAction : MonoBehaviour, IAction {
    public InputField inputField;
    public string[] nouns;
    public string[] verbs;

    public bool actionEnabled = true;

    public void DoAction(object o) {
        if (!actionEnabled) {
            return;
        }

        if (inputField != null) {
            // Joins the words with nothing between them, so "Fish" and "Swims" give "FishSwims".
            // An empty list adds nothing to the result.
            inputField.text = PickRandomFromStringArray(nouns) + PickRandomFromStringArray(verbs);
        } else {
            Debug.LogError("RandomTwoWordInputFieldAction requires target text");
        }
    }

    /// <summary>
    /// The integer Random.Range excludes its upper bound, so the index runs from 0 to Length-1. A
    /// null or empty array yields an empty string.
    /// </summary>
    private string PickRandomFromStringArray(string[] strings) {
        if (strings != null && strings.Length > 0)
        {
            int rand = Random.Range(0, strings.Length);
            return strings[rand];
        }

        return string.Empty;
    }
}
