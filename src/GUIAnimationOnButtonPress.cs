/*
 * Toggles the assigned GUIAnimation when a button press message arrives.
 */
using UnityEngine;

public class GUIAnimationOnButtonPress : MonoBehaviour {

    public GUIAnimation guiAnimation;

	void OnButtonPressed () {
        guiAnimation.Toggle();
	}
}
