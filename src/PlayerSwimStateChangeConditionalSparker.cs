/*
 * Sparks when the player starts or stops swimming, as set by the onEnter and onExit flags. Start
 * finds the PlayerSwim component on the player's transform to subscribe, and OnDestroy looks it up
 * again to unsubscribe.
 */
using UnityEngine;

public class PlayerSwimStateChangeConditionalSparker : ConditionalSparker
{
	public bool onEnter = true;

	public bool onExit = true;

	protected override void Start()
	{
		base.Start();
		PlayerSwim component = Player.instance.transform.GetComponent<PlayerSwim>();
		if (component != null)
		{
			component.swimStateChangedEvent += OnPlayerSwimStateChange;
		}
	}

	private void OnPlayerSwimStateChange(bool isSwimming)
	{
		if (!isSwimming && onExit)
		{
			SparkConditional();
		}
		else if (isSwimming && onEnter)
		{
			SparkConditional();
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		PlayerSwim component = Player.instance.transform.GetComponent<PlayerSwim>();
		if (component != null)
		{
			component.swimStateChangedEvent -= OnPlayerSwimStateChange;
		}
	}
}
