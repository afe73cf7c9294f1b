/*
 * A GUIWindow that closes whenever the Escape input action fires.
 */
using UnityEngine;

public class EscapableGUIWindow : GUIWindow
{
	// Use this for initialization
	override protected void OnStart ()
    {
        base.OnStart();
        InputMaster.Register(InputActionType.Escape, Close);
	}
}
