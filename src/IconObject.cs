using UnityEngine;

/// <summary>
/// An object shown by an icon, with the title and description that go with it, such as a crafting
/// recipe.
/// </summary>
public class IconObject : MonoBehaviour, IIcon
{
	public Texture icon;
	public string title;
	public string description;
	public Color color = Color.white;

	Texture IIcon.icon { get { return icon; } }
	Color IIcon.color { get { return color; } }
	string ITitle.title { get { return title; } }
	string IDescription.description { get { return description; } }
}
