using UnityEngine;

/// <summary>
/// A circle of radius around the origin.
/// </summary>
public class Circle : Shape
{
	public float radius;

	public override bool InBounds(Vector2 point)
	{
		return point.sqrMagnitude <= radius * radius;
	}
}
