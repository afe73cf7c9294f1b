using UnityEngine;

/// <summary>
/// A 2D area around its own origin.
/// </summary>
public abstract class Shape
{
	/// <summary>
	/// True when the point lies inside the shape or on its edge.
	/// </summary>
	public abstract bool InBounds(Vector2 point);
}
