/*
 * Holds a list of tag strings and reports whether a given string is among them, by exact,
 * case-sensitive comparison.
 */
using UnityEngine;

public class MetaTag : MonoBehaviour 
{
	// Declare an array, and tell the Unity Editor how long the array is
	public string[] tags = new string[1];

	// <summary>
	// Checks to see if a string matches a tag.
	// </summary> 
	// <param string="MetaTag"> Describes a type involving an object, behavior, etc. Should be capitalized in string form if exists in tag list. </param>
	// <returns>Returns true if MetaTag is found in tag list. Returns false if MetaTag is not found.</returns>
	public bool Contains(string metaTag)
	{
		// Returns on the first match. A null entry in tags throws when it is reached, while a null
		// argument just matches nothing.
		foreach (string tag in tags) 
		{
			// If the string search is true, return true, otherwise remain false
			if (tag.Equals(metaTag)) 
			{
                return true;
			}
		}

		return false;
	}
}
