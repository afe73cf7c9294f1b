/*
 * Boards a boat, falling back to a BoatInteractionModel on this object and caching it.
 */
using UnityEngine;
public class PlayerBoardBoatAction : MonoBehaviour, IAction {

	public BoatInteractionModel boat;

	public void DoAction (object o) {
		if (boat == null)
			boat = GetComponent<BoatInteractionModel> ();

		if (boat != null)
			boat.BoardBoat ();
	}
}
