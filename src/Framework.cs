using UnityEngine;

/// <summary>
/// Short static access to the player and the main camera; the player parts come from Player.
/// </summary>
public static class Framework {
	public static Transform playerTransform {
		get { return Player.instance.transform; }
	}

	public static GameObject playerGameObject {
		get { return Player.instance.gameObject; }
	}

	public static PlayerMovement playerMovement {
		get { return Player.playerMovement; }
	}

	/// <summary>
	/// The camera tagged MainCamera, looked up on every call.
	/// </summary>
	public static Camera mainCamera {
		get { return Camera.main; }
	}
}
