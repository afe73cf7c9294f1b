using UnityEngine;

/// <summary>
/// Represents a sound within the game to be propagated to the AI for directional hearing.
/// </summary>
public class AISound {
	public Vector3 location;			// Vector3 position of the sound.
	public Transform transform;			// Transform that created the sound.
	public AISoundType type;			// The type of sound to be heard.
}

/// <summary>
/// Regular, Stealth and IndirectThreat sounds are distinguished only by this field; nothing shown
/// here reads it.
/// </summary>
public enum AISoundType { 
	Regular,
	Stealth,
	IndirectThreat
}
