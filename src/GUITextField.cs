/*
 * A GUIObject that becomes the single focused text field when clicked or focused, then appends
 * typed characters to its text each frame. Focus lives in one static property: setting it
 * unfocuses the previous field and starts the input coroutine on the new one. UnFocus clears focus
 * and stops that coroutine by name.
 */
using UnityEngine;
using System.Collections;

public class GUITextField : GUIObject
{
	protected override void OnLeftMouseDown()
	{
		base.OnLeftMouseDown();
		focusedTextField = this;
	}
	
	public void Focus()
	{
		focusedTextField = this;
	}
	
	public void UnFocus()
	{
		if(focusedTextField == this)
			_focusedTextField = null;
		
		StopCoroutine("WatchForInput");
	}
	
	IEnumerator WatchForInput()
	{
		while(_focusedTextField = this)
		{
			string input = Input.inputString;
			for(int i = 0; i < input.Length; ++i)
			{
				char c = input[i];
				// Backspace removes the last character and is ignored on empty text. Newlines and
				// carriage returns are dropped, so the text stays on one line.
				if(c == "\b"[0])
				{
					if(text.text.Length != 0)
						text.text = text.text.Substring(0, text.text.Length - 1);
				}
				else if(c != "\n"[0] && c != "\r"[0])
				{
					text.text += c;
				}
			}
			yield return null;
		}
	}
	
	protected override void OnHierarchyDrawChange(bool newState)
	{
		// When this object's draw state turns off, it gives up focus.
		if(!newState)
			UnFocus();
	}
	
	private static GUITextField _focusedTextField;
	public static GUITextField focusedTextField
	{
		get
		{
			return _focusedTextField;
		}
		set
		{
			if(_focusedTextField != value)
			{
				if(_focusedTextField != null)
					_focusedTextField.UnFocus();
				
				_focusedTextField = value;
				// Setting this to null only unfocuses the previous field.
				if(value != null)
					value.StartCoroutine("WatchForInput");
			}
		}
	}
}
