using UnityEngine;

/// <summary>
/// Shows the sibling GUIObject only while the toggle's index equals visibleIndex. It applies the
/// current index at start and then again on every index change event.
/// </summary>
public class GUITieVisibilityToToggle : MonoBehaviour
{
	public GUIToggle toggle;
	public int visibleIndex;
	GUIObject _gui;
	
	void Start()
	{
		_gui = GetComponent<GUIObject>();
		UpdateVisibility(toggle.currentIndex);
		toggle.indexChangeEvent += UpdateVisibility;
	}
	
	void UpdateVisibility(int index)
	{
		if(index == visibleIndex)
			_gui.Show();
		else
			_gui.Hide();
	}
}
