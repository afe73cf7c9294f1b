/*
 * A sliding window that adds nothing to SaltSideWindow.
 */
using UnityEngine;

public class PauseMenuGUI : SaltSideWindow
{

}
