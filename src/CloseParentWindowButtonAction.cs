/*
 * Closes the nearest GUIWindow above this button in the hierarchy, if there is one.
 */
using UnityEngine;

public class CloseParentWindowButtonAction : MonoBehaviour {
	public void OnButtonPressed () {
		
		var parentWindow = transform.GetComponentInAncestors<GUIWindow> ();
		if (parentWindow) {
			parentWindow.Close ();
		}
	}
}
