/*
 * Accepts only items tagged Boat. When a boat is added outside loading, it shows an info message
 * and, until the save flag is set, a help text. OnLoad mutes these messages while saved boats are
 * re-added.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class BoatItemContainer : SavableItemContainer
{

    bool _muteAddedMessage = false;
    public string firstBoatHelpText = "Press (b) to open your boat window";
    string SAVE_FLAG = "BoatWindowOpenedOnce";
    string HELP_TEXT_KEY = "BoatWindowOpenedOnce";


    public override bool CanAddItem(Item item)
    {
        if (item.tags.Contains(ItemTag.Boat))
            return true;

        return false;
    }


    protected override void OnPreAddItem(Item item)
    {
        // Messages are skipped both while SaveMaster reports loading and during the mute window
        // opened by OnLoad.
        if (!SaveMaster.isLoading && !_muteAddedMessage)
        {
            GUIMaster.ShowInfoText("New boat added. Press (b) to open the boat window");
            if (!SaveFlags.instance.HasFlag(SAVE_FLAG))
            {
                HelpText.instance.AddHelpText(HELP_TEXT_KEY, firstBoatHelpText);
            }
        }
    }

    public override void OnLoad(string saveStringPrefix)
    {
        _muteAddedMessage = true;
        base.OnLoad(saveStringPrefix);
        // The base load re-adds items one frame later; unmuting after two frames keeps the flag
        // set through those adds.
        StartCoroutine(UnmuteAddedMessage());
    }

    public IEnumerator UnmuteAddedMessage()
    {
        yield return null;
        yield return null;
        _muteAddedMessage = false;
    }
}
