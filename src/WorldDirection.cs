/// <summary>
/// A direction on the world grid: North is +y, East is +x; Any stands for no one direction.
/// </summary>
public enum WorldDirection
{
	North,
	South,
	East,
	West,
	Any
}
