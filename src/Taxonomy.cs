/// <summary>
/// Comparisons between lists of meta tags.
/// </summary>
public static class Taxonomy
{
	/// <summary>
	/// True when the two lists share at least one tag.
	/// </summary>
	public static bool Intersects(string[] tags, string[] otherTags)
	{
		foreach (string tag in tags)
		{
			foreach (string otherTag in otherTags)
			{
				if (tag == otherTag)
				{
					return true;
				}
			}
		}
		return false;
	}
}
