/*
 * Turns the GUIObject on the same GameObject into a button. Hovering and leaving swap its texture
 * tint, and releasing the left mouse over it sends the named message and then calls an optional
 * callback. Start caches the GUIObject and its starting tint, so it must run before any mouse
 * event arrives.
 */
using UnityEngine;

public class GUIObjectButton : MonoBehaviour
{
	public bool sendUpward;
	public bool broadcast;
	public SendMessageOptions messageOptions = SendMessageOptions.DontRequireReceiver;
	public string message;
	
	public Color hoverColor;
	public Color clickColor;
	[HideInInspector] public System.Action callback; // This method may replace message
	
	private Color _originalColor;
	private GUIObject _gui;
	
	public void GUIOnMouseHover()
	{
		// Only the RGB of hoverColor is copied, so the hover tint is always fully opaque.
		_gui.appearance.textureColor = new Color(hoverColor.r, hoverColor.g, hoverColor.b);
	}
	
	public void GUIOnMouseExit()
	{
		_gui.appearance.textureColor = _originalColor;
	}
	
	public void GUILeftMouseDown()
	{
	}
	
	public void GUILeftMouseUpOverGUI()
	{
		SendPressMessage();
	}
	
	private void Start()
	{
		_gui = GetComponent<GUIObject>();
		_originalColor = _gui.appearance.textureColor;
	}
	
	private void SendPressMessage()
	{
		// Upward and broadcast sending can both fire. A plain SendMessage to this object is used
		// only when neither is set.
		if(sendUpward)
			gameObject.SendMessageUpwards(message, messageOptions);
		if(broadcast)
			gameObject.BroadcastMessage(message, messageOptions);
		if(!sendUpward && !broadcast)
			gameObject.SendMessage(message, messageOptions);
		if(callback != null)
			callback();
	}
}
