/*
 * Keeps a GUI object next to the mouse cursor every frame while it is drawn, clamped inside the
 * screen.
 */
using UnityEngine;

public class GUIFollowMouse : MonoBehaviour {
	GUIObject gui;
	
	void Start() {
		gui = GetComponent<GUIObject>();
		gui.drawStateChangeEvent += OnDrawStateChange;
	}
	
	void Update() {
		if (gui.appearance.draw == true) {
			PositionGUIElement();
		}
	}
	
	void OnDrawStateChange(bool newState) {
		if (newState == true) {
			PositionGUIElement();
		}
	}
	
	void PositionGUIElement() {
		float width = gui.position.pixelInset.width;
		float height = gui.position.pixelInset.height;
		// Mouse y counts up from the bottom, so it is flipped. With a 600 px screen, mouse y 500
		// and height 50, y becomes 600 - 500 - 50 = 50.
		Vector2 pos = new Vector2(
			Input.mousePosition.x - width, 
			(-Input.mousePosition.y) + Screen.height - height
		);
		
		if (pos.y + height > Screen.height) {
			pos = new Vector2(pos.x, Screen.height - height);
		} else if (pos.y < 0) {
			pos = new Vector2(pos.x, 0);
		}
		
		if (pos.x < 0) {
			// When there is no room on the left, the element moves to the right of the cursor, 32
			// px past it.
			pos = new Vector2(Input.mousePosition.x + 32, pos.y);
		} else if (pos.x + width > Screen.width) {
			pos = new Vector2(Screen.width - width, pos.y);
		}
		
		gui.pos = pos;
	}
}
