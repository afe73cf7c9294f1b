/*
 * Checks every second what the player stands on. It starts this object's events on a surface
 * tagged Boat and ends them on any other surface or on none.
 */
using UnityEngine;
using System.Collections;

public class PlayerOnBoatEventStarter : EventStarter {

	Transform _lastFloor;

	protected override void Start() {
		base.Start();
		StartCoroutine(CheckPlayerGround());
	}

	IEnumerator CheckPlayerGround() {
		while (true) {
			Transform t = Player.playerMovement.floorTransform;
			if (t == null) {
				EndEvents();
			} else if (t.tag == "Boat") {
				StartEvents();
			} else {
				EndEvents();
			}
			yield return new WaitForSeconds(1f);
		}
	}

}
