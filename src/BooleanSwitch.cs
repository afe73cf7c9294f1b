using UnityEngine;

/// <summary>
/// A tick box that works as a button: ticking button in the inspector calls OnButtonPressed once on
/// the next frame and clears the tick. Used by debug tools.
/// </summary>
public class BooleanSwitch : MonoBehaviour
{
	public bool button;

	protected virtual void OnButtonPressed() {}

	protected virtual void Update()
	{
		if(button)
		{
			button = false;
			OnButtonPressed();
		}
	}
}
