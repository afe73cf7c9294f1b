/*
 * Shows a fraction as a bar by resizing the width of the sibling GUIObject's pixel inset, keeping
 * its x, y and height.
 */
using UnityEngine;

public class GUIObjectProgressBar : MonoBehaviour
{
	public float maxWidth;
	private float _percent;
	private GUIObject _gui;
	
	public float percent
	{
		get
		{
			return _percent;
		}
		set
		{
			_percent = value;
			// For example, maxWidth 200 and percent 0.35 give a width of 70. The value is not
			// clamped.
			float width = maxWidth * _percent;
			_gui.position.pixelInset = new Rect(_gui.position.pixelInset.x, _gui.position.pixelInset.y, width, _gui.position.pixelInset.height);
		}
	}
	
	private void Start()
	{
		_gui = GetComponent<GUIObject>();
		percent = 0.0f;
	}
}
