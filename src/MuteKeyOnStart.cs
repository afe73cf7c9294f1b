using UnityEngine;

public class MuteKeyOnStart : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Mutes the escape action as soon as this object starts.
		InputMaster.Mute(InputActionType.Escape);
	}
}
