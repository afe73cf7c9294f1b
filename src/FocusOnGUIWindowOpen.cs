using UnityEngine;

public class FocusOnGUIWindowOpen : MonoBehaviour {
	public GUIWindow window; 
	public GUITextField textField;
	
	void Start () {
		// Falls back to components on this object when the fields are unassigned in the inspector.
		if (window == null) {
			// Try to find the GUIWindow on the same gameobject as this script
			window = GetComponent<GUIWindow>();
		}
		window.openStateChangedEvent += OnOpenStateChange;
		if (textField == null) {
			// Try to find the GUITextField on the same gameobject as this script
			textField = GetComponent<GUITextField>();
		}
	}
	
	// Focus will be attempted to be gained when the GUIWindow is opened.
	void OnOpenStateChange(bool state) {
		// Only the opening transition focuses; closing leaves focus alone.
		if (state == true) {
			textField.Focus();	
		}
	}
}
