using UnityEngine;

/// <summary>
/// Turns its transform with the gamepad's right stick, as the MouseLook beside it does with the
/// mouse: a Horizontal one turns about its up axis, a Vertical one pitches within the MouseLook's
/// limits. It looks only while that MouseLook is enabled, so unlocking the mouse stops both.
/// </summary>
[RequireComponent(typeof(MouseLook))]
public class JoystickLook : MonoBehaviour {
	public enum Direction { Horizontal, Vertical }

	public Direction direction;
	[Tooltip("Degrees turned per frame with the stick fully over, like a MouseLook's sensitivity.")]
	public float speed = 6f;
	[Tooltip("Inverts a Vertical look, as MouseLook.inversionScalar does.")]
	public bool invert;

	MouseLook _mouseLook;
	/// <summary>
	/// The stick's share of the pitch. MouseLook rewrites the pitch from its own angle every frame,
	/// so this share is kept apart and added on top.
	/// </summary>
	float _pitchOffset;

	void Awake () {
		_mouseLook = GetComponent<MouseLook>();
	}

	/// <summary>
	/// Runs after MouseLook's Update has turned the transform this frame.
	/// </summary>
	void LateUpdate () {
		if (!_mouseLook.enabled) {
			return;
		}

		if (direction == Direction.Horizontal) {
			transform.Rotate(0f, SaltInputManager.instance.GetAxis(InputName.Horizontal2) * speed, 0f);
			return;
		}

		float change = SaltInputManager.instance.GetAxis(InputName.Vertical2) * speed * (invert ? -1f : 1f);
		float x = transform.localEulerAngles.x;
		float mousePitch = -(x > 180f ? x - 360f : x);
		float pitch = Mathf.Clamp(mousePitch + _pitchOffset + change, _mouseLook.minimumY, _mouseLook.maximumY);
		_pitchOffset = pitch - mousePitch;
		transform.localEulerAngles = new Vector3(-pitch, transform.localEulerAngles.y, 0f);
	}
}
