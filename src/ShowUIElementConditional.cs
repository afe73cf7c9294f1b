/*
 * Shows or hides a UIElement by check outcome, inverted when showOnConditionsNotMet is set;
 * missing references are taken from this GameObject in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowUIElementConditional : Conditional
{
	public UIElement uiElement;
	public LayoutElement layoutElement;
	public bool toggleIgnoreLayout;
	public bool showOnConditionsNotMet = false;

	protected override void ConditionsMet()
	{
		if(showOnConditionsNotMet)
			SetShowState(false);
		else SetShowState(true);
	}

	protected override void ConditionsNotMet()
	{
		if(showOnConditionsNotMet)
			SetShowState(true);
		else SetShowState(false);
	}

	void SetShowState(bool showState)
	{
		uiElement.SetState(showState);

		// A hidden element is set to ignore layout, so the layout group stops reserving its space.
		if(toggleIgnoreLayout)
			layoutElement.ignoreLayout = !showState;
	}

	protected override void Start()
	{
		base.Start();

		if(uiElement == null)
			uiElement = GetComponent<UIElement>();

		if(layoutElement == null)
			layoutElement = GetComponent<LayoutElement>();
	}
}
