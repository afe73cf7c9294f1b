/*
 * Adds click controls to a ProjectableObject: while projecting, Fire1 tries to place and Fire2
 * cancels. A valid place or a cancel stops projecting and raises donePlacingEvent with true or
 * false. An invalid place keeps projecting and only plays a sound and shows a message.
 */
using UnityEngine;

public class PlacableObject : ProjectableObject {

	public AudioClip invalidPlacementSound;
	public AudioClip validPlacementSound;

	public string validPlacementMessage;
	public string invalidPlacementMessage = "That can't be placed there";

	public string startPlacementMesssage = "Left click to place. Q and E to rotate";

	public event System.Action<bool> donePlacingEvent;

	public void Place() {
		// _inValidPosition is kept by the base class.
		if(_inValidPosition) {
			StopProjecting();
			if(donePlacingEvent != null) {
				donePlacingEvent(true);
			}
			SoundMaster.PlayQuick(validPlacementSound);
			GUIMaster.ShowInfoText(validPlacementMessage);
		}
		else {
			SoundMaster.PlayQuick(invalidPlacementSound);
			GUIMaster.ShowInfoText(invalidPlacementMessage);
		}
	}

	public void Cancel() {
		StopProjecting();
		if(donePlacingEvent != null) {
			donePlacingEvent(false);
		}
	}

	public override void StartProjecting() {
		base.StartProjecting();
		InputMaster.Register(InputActionType.Fire1, Place);
		InputMaster.Register(InputActionType.Fire2, Cancel);
		// The start message is skipped only when it is exactly empty.
		if(startPlacementMesssage != string.Empty) {
			GUIMaster.ShowInfoText(startPlacementMesssage);
		}
	}

	public override void StopProjecting () {
		base.StopProjecting();
		InputMaster.Unregister(InputActionType.Fire1, Place);
		InputMaster.Unregister(InputActionType.Fire2, Cancel);
	}
}
