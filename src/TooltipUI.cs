using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The one shared tooltip box. A Tooltip under the pointer or selected fills it with its text and
/// shows it.
/// </summary>
public class TooltipUI : UIElement
{
	public Text textUI;

	public static TooltipUI instance;

	public void ShowTooltip(Tooltip tooltip)
	{
		// The text is asked for on every show, so a tooltip with changing text is current.
		textUI.text = tooltip.GetTooltipText();
		Show();
	}

	public void HideTooltip()
	{
		Hide();
	}

	protected override void Awake()
	{
		base.Awake();
		instance = this;
	}
}
