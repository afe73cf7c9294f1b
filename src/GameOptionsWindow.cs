/*
 * Escapable options window whose open, close and start hooks defer to the base class; the refresh
 * on open does nothing.
 */
using UnityEngine;

public class GameOptionsWindow : EscapableGUIWindow
{
    protected override void OnOpen()
    {
        RefreshGUI();
        base.OnOpen();
    }

    private void RefreshGUI()
    {

    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void OnStart()
    {
        base.OnStart();
    }
}
