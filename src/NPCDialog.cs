using UnityEngine;

/// <summary>
/// What an NPC says when its dialog opens, and the actions run then, such as a
/// ShowDialogOptionsAction offering the first options.
/// </summary>
public class NPCDialog : MonoBehaviour
{
    [Tooltip("The text the dialog opens with.")]
    public string text;
    [Tooltip("Actions run each time the dialog opens, after its text is shown.")]
    public GameObject dialogActions;
}
