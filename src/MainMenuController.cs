using UnityEngine;

/// <summary>
/// Makes sure only one window opened from the menu is shown at a time.
/// </summary>
public class MainMenuController : MonoBehaviour {
	
	/// <summary>
	/// Keeps track of the last window that was opened from the menu.
	/// </summary>
	private GameObject lastWindow;
	
	/// <summary>
	/// Legacy function for opening a window from a given GameObject.
	/// </summary>
	/// <param name="window">The window to open.</param>
	public void OpenThisWindow (GameObject window) {
		UIElement element;
		// Opening the window that is already open closes it, so the same button toggles it.
		if(lastWindow == window) {
			element = window.GetComponent<UIElement>();
			if(element)
				element.Hide();
			lastWindow = null;
		} else {
			// Hides the previous window before the new one is shown.
			if(lastWindow != null) {
				element = lastWindow.GetComponent<UIElement>();
				if(element)
					element.Hide();
			}
			element = window.GetComponent<UIElement>();
			if(element)
				element.Show();
			lastWindow = window;
		}
	}
}
