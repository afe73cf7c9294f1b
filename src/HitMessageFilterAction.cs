/*
 * Passes a received hit message through every HitMessageFilter on a chosen object, in component
 * order.
 */
using UnityEngine;

public class HitMessageFilterAction : MonoBehaviour, IAction
{
	[Tooltip("Gameobject that contains hit message filter scripts")]
    public GameObject hitFilterGO;
    #region IAction implementation

    public void DoAction(object o)
	{
		// A parameter that is not a HitMessage is ignored. All filters receive the same message
		// object.
		HitMessage hit = o as HitMessage;
		if (hit != null)
		{
			if (!hitFilterGO)
			{
				hitFilterGO = gameObject;
			}

			HitMessageFilter[] filters = hitFilterGO.GetComponents<HitMessageFilter>();
			for (int i = 0; i < filters.Length; i++)
			{
				filters[i].FilterHitMessage(hit);
			}
		}
	}

	#endregion
    
}
