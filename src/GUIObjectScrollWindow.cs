/*
 * Drags the sibling GUIObject vertically while the left mouse is held. A press records the
 * starting inset y and the mouse height, and each frame Update shifts the inset by the mouse
 * travel, clamped between maxUpDistance and maxDownDistance.
 */
using UnityEngine;

public class GUIObjectScrollWindow : MonoBehaviour
{
	public float maxUpDistance;
	public float maxDownDistance;
	bool scrolling = false;
	float originalY;
	float originalMouseY;
	GUIObject gui;
	
	public void GUILeftMouseDown()
	{
		originalY = gui.position.pixelInset.y;
		originalMouseY = Input.mousePosition.y;
		scrolling = true;
	}
	
	public void GUILeftMouseUp()
	{
		scrolling = false;
	}
	
	void Start()
	{
		gui = this.GetComponent<GUIObject>();
	}
	
	void Update()
	{
		if(scrolling)
		{
			// Moving the mouse down raises the inset y. For example, a start y of 10 with the
			// mouse falling from 200 to 150 gives 60, which a maxDownDistance of 50 then cuts to
			// 50.
			float distance = originalY + (originalMouseY - Input.mousePosition.y);
			if(distance <= this.maxDownDistance)
			{
				if(distance >= this.maxUpDistance)
				   gui.position.pixelInset.y = distance;
				else
					gui.position.pixelInset.y = this.maxUpDistance;
			}
			else
				gui.position.pixelInset.y = this.maxDownDistance;
		}
	}
}
