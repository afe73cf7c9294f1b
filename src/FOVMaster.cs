using UnityEngine;

/// <summary>
/// Sets the main camera's field of view: the option's value narrowed by the modifiers in use, such
/// as a spyglass zoom.
/// </summary>
public class FOVMaster : MonoBehaviour {
	public static FOVMaster instance;

	float _totalModifier;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// A modifier narrows the view by its degrees: with the option at 60, a modifier of 30 gives 30.
	/// It takes effect on the next UpdateFOV.
	/// </summary>
	public void AddFOVModifier(float modifier) {
		_totalModifier += modifier;
	}

	public void RemoveFOVModifier(float modifier) {
		_totalModifier -= modifier;
	}

	public void UpdateFOV() {
		Framework.mainCamera.fieldOfView = GameOptionsMaster.instance.fieldOfView - _totalModifier;
	}
}
