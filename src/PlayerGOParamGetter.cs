/*
 * Supplies the player's GameObject as the parameter, or null if no Player instance exists.
 */
using UnityEngine;

public class PlayerGOParamGetter : ParameterGetter
{
	public override object parameter
	{
		get
		{
			if (Player.instance)
			{
				return Player.instance.gameObject;
			}

			return null;
		}
	}
}
