using UnityEngine;

/// <summary>
/// One choice the player can pick in an NPC dialog. It is offered only while its conditions pass;
/// picking it runs the actions on its own object, such as ChangeDialogTextAction or
/// ShowDialogOptionsAction for the options under it.
/// </summary>
public class DialogOption : Conditional
{
    [Tooltip("The option's label on its button.")]
    public string text;

    public void OptionClicked()
    {
        gameObject.RunActions();
    }
}
