using UnityEngine;

/// <summary>
/// A part that adds text to the description of the object it sits on.
/// </summary>
public interface IDescription
{
	string description { get; }
	Transform transform { get; }
}
